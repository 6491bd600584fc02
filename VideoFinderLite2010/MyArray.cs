using System;
using System.Windows.Forms;

namespace VideoFinderLite2010
{
    /// <summary>
    /// Fixed-capacity list of up to 20000 strings. N counts the filled slots, which always start at
    /// index 0.
    /// </summary>
    public class MyArray
    {

        string[] a = new string[20000];
        int N = 0;

        public bool isFull()
        {
            if (N < 20000)
                return false;
            else return true;
        }
        
        public MyArray()
        {
            N = 0;
        }

        public string getElement(int i)
        {
            if (i >= 0 && i < a.Length)
                return a[i];
            else
                return "";
        }

        public int getLimit()
        {
            return N;
        }

        // update current element and move to next one
        public void setElement(string element)
        {
            a[N] = element;
            N++;
        }

        // move to previous element;
        public void undo()
        {
            if (N > 0)
                N--;
        }

        // clear the contents; set N=0
        public void clear()
        {
          // Old strings stay in the array, and later setElement calls overwrite them.
          N = 0;
        }

        // find an element and return its index
        // return -1 if not found
        public int find(string sKey)
        {
          for (int i=0; i<N; ++i)
          {
              // This is an ordinal, case-sensitive match, and sKey must not be null. With
              // duplicates, the lowest index is returned.
              if (sKey.Equals(a[i]))
                return i;
          }
          return -1;
        }

        public int getN()
        {
                return N;
        }

    }
    
}
