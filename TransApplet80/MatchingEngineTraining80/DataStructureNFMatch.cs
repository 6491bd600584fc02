/*
 * Holds fixed-size rows of strings and a fixed-size table of such rows, with bounds-checked
 * accessors. Out-of-range reads return "-1" or null, and out-of-range writes are ignored.
 */
namespace Peldador.TransApplet80
{
	namespace MatchingEngineTraining80
	{
		public class DataStructureNFMatchPair
		{
			public string[] t;
			private int M;

			public DataStructureNFMatchPair(int m)
			{
				this.M = m;
				t = new string[M];
			}

			public string get(int i)
			{
				if (!(i < 0 || i >= M))
					return t[i];
				else
					return "-1";
			}

			public int getM()
			{
				return M;
			}

			internal string[] getData()
			{
				return t;
			}

			public void setElement(string x, int i)
			{
				if (!(i < 0 || i >= M))
					t[i] = x;
			}

			/// <summary>
			/// Copies slot by slot through get, so if x is shorter the extra slots become "-1":
			/// with M=3 and x of size 2, t becomes {x[0], x[1], "-1"}.
			/// </summary>
			internal void set(DataStructureNFMatchPair x)
			{
				for (int a = 0; a < M; a++)
					t[a] = x.get(a);
			}
		}

		///<summary> An array of DataStructureNFMatchPair objects </summary>
		public class DataStructureNFMatchPairArray
		{
			public DataStructureNFMatchPair[] ta;
			private int N;

			public DataStructureNFMatchPairArray(int n, int m)
			{
				this.N = n;
				ta = new DataStructureNFMatchPair[N];
				for (int a = 0; a < N; a++)
					ta[a] = new DataStructureNFMatchPair(m);
			}

			public DataStructureNFMatchPair getElement(int i)
			{
				if (!(i < 0 || i >= N))
					return ta[i];
				else
					return null;
			}

			public int getN()
			{
				return N;
			}

			/// <summary>
			/// Copies x's values into the existing row instead of storing x, so later changes to x
			/// do not reach this table.
			/// </summary>
			public void setElement(DataStructureNFMatchPair x, int i)
			{
				if (!(i < 0 || i >= N))
					ta[i].set(x);
			}
		}
	}
}
