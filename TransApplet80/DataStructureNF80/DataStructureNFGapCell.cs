using System;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.DataStructureNF80
{
    /// <summary>
    /// One column of the neural filter: for each cell of x, the range [min line, max line] of the
    /// y values trained there.
    /// </summary>
    [Serializable]
    public class DataStructureNFGapCell
    {
        private DataStructureNFSingleCell maxLine;
        private DataStructureNFSingleCell minLine;
        private int xMax, xMin;

        public DataStructureNFGapCell(int cells, MessageWindow msg)
        {
            maxLine = new DataStructureNFSingleCell(cells, msg);
            minLine = new DataStructureNFSingleCell(cells, msg);
        }
        public void init(int max, int min)
        {
            xMax = max;
            xMin = min;
            maxLine.init(max, min, 1);
            minLine.init(max, min, 0);
        }
        public void set(int x, int y)
        {
            maxLine.set(x, y);
            minLine.set(x, y);
        }
        public void reverseSet(int x, int y)
        {
            // Moves the bound nearer to y past it, so y falls outside and most of the range stays.
            int i = getXIndex(x);
            if (!maxLine.filled[i] || y > maxLine.y[i] || y < minLine.y[i])
                return;
            if (maxLine.y[i] - y <= y - minLine.y[i])
                maxLine.y[i] = y - 1;
            else
                minLine.y[i] = y + 1;
        }
        public void buildY()
        {
            maxLine.buildY();
            minLine.buildY();
        }
        public int getXIndex(int x) { return maxLine.getXIndex(x); }
        public int getXMin() { return xMin; }
        public int getXMax() { return xMax; }
        public int getYMax(int x) { return maxLine.getY(x); }
        public int getYMin(int x) { return minLine.getY(x); }
        public void printXYMax() { maxLine.printXY(); }
        public void printXYMin() { minLine.printXY(); }
    }
}
