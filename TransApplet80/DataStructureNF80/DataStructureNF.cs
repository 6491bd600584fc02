/*
 * Holds one DataStructureNFGapCell for each column and passes every call on to the cell of column
 * k, so k must lie in [0, columns). init clears a column and sets its x range, set and reverseSet
 * change its bounds, and buildY gives each empty cell the value of a filled neighbour.
 */
using System;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.DataStructureNF80
{
    /// <summary>
    /// The neural filter's bound table: per column k a DataStructureNFGapCell of `cells` cells over
    /// x in [min, max].
    /// </summary>
    [Serializable]
    public class DataStructureNF
    {
        private DataStructureNFGapCell[] column;

        public DataStructureNF(int columns, int cells, MessageWindow msg)
        {
            // Every column gets the same number of cells and the same message window; its x range
            // is only set later, by init.
            column = new DataStructureNFGapCell[columns];
            for (int k = 0; k < columns; k++)
                column[k] = new DataStructureNFGapCell(cells, msg);
        }
        public void init(int k, int max, int min) { column[k].init(max, min); }
        public void set(int k, int x, int y) { column[k].set(x, y); }
        public void reverseSet(int k, int x, int y) { column[k].reverseSet(x, y); }
        public void buildY(int k) { column[k].buildY(); }
        public int getXIndex(int k, int x) { return column[k].getXIndex(x); }
        public int getXMin(int k) { return column[k].getXMin(); }
        public int getXMax(int k) { return column[k].getXMax(); }
        public int getYMax(int k, int x) { return column[k].getYMax(x); }
        public int getYMin(int k, int x) { return column[k].getYMin(x); }
        public void printXYMax(int k) { column[k].printXYMax(); }
        public void printXYMin(int k) { column[k].printXYMin(); }
    }
}
