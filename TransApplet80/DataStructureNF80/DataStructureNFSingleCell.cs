using System;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.DataStructureNF80
{
    /// <summary>
    /// One bound line over x in [min, max], cut into cells. Type 1 is a max line (a cell keeps the
    /// largest y set in it), type 0 a min line (the smallest). An x outside [min, max] falls into
    /// the nearest end cell.
    /// </summary>
    [Serializable]
    public class DataStructureNFSingleCell
    {
        [NonSerialized]
        private MessageWindow msg;
        internal int[] y;
        internal bool[] filled;
        private int xMax, xMin, type;

        public DataStructureNFSingleCell(int cells, MessageWindow msg1)
        {
            msg = msg1;
            y = new int[cells];
            filled = new bool[cells];
        }
        public void init(int max, int min, int type1)
        {
            xMax = max;
            xMin = min;
            type = type1;
            for (int i = 0; i < y.Length; i++)
            {
                y[i] = 0;
                filled[i] = false;
            }
        }
        public int getXIndex(int x)
        {
            if (xMax <= xMin || x <= xMin)
                return 0;
            if (x >= xMax)
                return y.Length - 1;
            return (int)((long)(x - xMin) * y.Length / (xMax - xMin + 1));
        }
        public void set(int x, int y1)
        {
            int i = getXIndex(x);
            if (!filled[i] || (type == 1 ? y1 > y[i] : y1 < y[i]))
                y[i] = y1;
            filled[i] = true;
        }
        public int getY(int x)
        {
            return y[getXIndex(x)];
        }
        public void buildY()
        {
            // An empty cell takes the value of the nearest cell that was filled before this call
            // (the lower one on a tie); a line with no filled cell stays as it is.
            bool[] had = (bool[])filled.Clone();
            for (int i = 0; i < y.Length; i++)
            {
                if (had[i])
                    continue;
                for (int d = 1; d < y.Length; d++)
                {
                    int j = (i - d >= 0 && had[i - d]) ? i - d : (i + d < y.Length && had[i + d]) ? i + d : -1;
                    if (j < 0)
                        continue;
                    y[i] = y[j];
                    filled[i] = true;
                    break;
                }
            }
        }
        public void printXY()
        {
            for (int i = 0; i < y.Length; i++)
            {
                string s = (xMin + (long)i * (xMax - xMin + 1) / y.Length) + "  " + y[i] + "\n";
                // After loading from a file there is no window: print to the console.
                if (msg != null)
                    msg.appendText(s);
                else
                    Console.Write(s);
            }
        }
    }
}
