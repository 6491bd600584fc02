/*
 * Turns the sample tables in the shared Step0_DataPacket into per-slice data inside four
 * DataStructureNF objects reached through data.p. For each slice i from 1 to M-2, every row j
 * supplies x = advSWArray[j][0] and y = advSWArray[j][i] to one structure, while the matching
 * advSWArray_percent row feeds its partner. The plain passes init each slice with bounds, then
 * call set per row, then buildY; the retrain and reverse passes skip init. Scaled passes raise
 * each y by iNeuralFilterPercent before storing it, and all logging depends on canPrint.
 */
using Peldador.TransApplet80.SignatureFile;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Helper80; 
using Peldador.TransApplet80.DataStructureNF80;
namespace Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject
{
    class Step3_Train
    {
        /// <summary>
        /// advSWArray, advSWArray_percent, M and p must be set before any pass runs; msg is needed
        /// whenever canPrint is true and always by the test methods.
        /// </summary>
        internal Step0_DataPacket data;
        //----------------------------------------------------------------
        public Step3_Train(Step0_DataPacket data1)
        {
            data = data1;
        }
        //----------------------------------------------------------------
        internal int getMax()
        {
            // Returns the largest positive value in column 0; entries of zero or below are
            // ignored, and 0 is returned when none is positive or the array is empty. For example,
            // column 0 values {3, 0, 12, -4} give 12.
            int N = data.advSWArray.Length;
            int i;
            int max = 0;
            for (i = 0; i < N; i++)
            {  if(data.advSWArray[i][0]>0)
                    if (data.advSWArray[i][0] > max)
                      max=  data.advSWArray[i][0];
            }
            return max;
        }
        internal int getMin()
        {
            // Starts at 1000000 and keeps the smallest positive value in column 0, so that
            // starting value comes back when no entry is positive, and positive values above it
            // are never picked. For example, {3, 0, 12, -4} gives 3.
            int N = data.advSWArray.Length;
            int i;
            int min = 1000000;
            for (i = 0; i < N; i++)
            {
                if (data.advSWArray[i][0] > 0)
                    if (data.advSWArray[i][0] < min)
                        min = data.advSWArray[i][0];
            }
            return min;
        }
        //----------------------------------------------------------------
        internal void get_gap_array_Scaled()
        {
            // Bounds come from getMax and getMin, which ignore rows with x <= 0. Unlike
            // get_gap_array, this pass still hands every row to set, including rows with x <= 0.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                // getMax and getMin are called again just for this log line, so each call rescans
                // the whole array.
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            // Slices run from 1 to M-2, so every row of both arrays needs at least M-1 elements.
            // When M is below 3 the loop body never runs and nothing is built.
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                // Both structures get slice i initialised with the same bounds taken from column 0
                // of advSWArray, including the one later fed from advSWArray_percent.
                data.p.abmtga_Scaled.init(i, max, min);
                data.p.abmtga1_Scaled.init(i, max, min);
                if (data.canPrint)
                    data.msg.appendText("\n");

                // Each slice scans every row, so the cost is (M-2) times the number of rows for
                // each structure.
                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    // Integer scaling with the multiplication done first: at 20 percent, y = 50
                    // gives 50*120/100 = 60 and y = 7 gives 840/100 = 8 after truncation. At 100
                    // percent the factor is 200, so any y above 10,737,418 exceeds the int range
                    // before the division.
                    y1 = data.advSWArray[j][i]*(100+(data.p.iNeuralFilterPercent))/100;
                    data.p.abmtga_Scaled.set(i, x, y1);

                    // The percent table's own column 0 serves as x for the second structure, even
                    // though its bounds came from advSWArray.
                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga1_Scaled.set(i, y3, y4);
                    
                    // Each log line shows x, the index getXIndex assigns to it in slice i, and the
                    // scaled y.
                    if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga_Scaled.getXIndex(i, x) + "  " + y1 + "\n");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga_Scaled.buildY(i);
                data.p.abmtga1_Scaled.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    // Only the first structure of the pair is printed; the percent structure is
                    // built but not shown.
                    data.p.abmtga_Scaled.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga_Scaled.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array()
        {
            // Unscaled pass that skips rows whose column 0 is not positive, which matches the rows
            // getMax and getMin considered for the bounds.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                // init resets slice i before any set; the retrain and reverse passes leave this
                // step out.
                data.p.abmtga.init(i, max, min);
                data.p.abmtga1.init(i, max, min);
                if (data.canPrint)
                    data.msg.appendText("\n");

                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i];
                    // The x > 0 test also gates the write to the percent structure, so a row with
                    // zero or negative x adds nothing to either structure, even if its percent
                    // values are positive.
                    if(x>0){
                    data.p.abmtga.set(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i];
                    data.p.abmtga1.set(i, y3, y4);

                    if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga.getXIndex(i, x) + "  " + y1 + "\n");
                    }
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga.buildY(i);
                data.p.abmtga1.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array_Scaled(int max, int min)
        {
            // Same as the parameterless scaled pass, except that the init bounds come from the
            // caller, and no check relates max to min or to the data.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                // This log line still reports getMax and getMin computed from the data, not the
                // max and min arguments.
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                data.p.abmtga_Scaled.init(i, max, min);
                data.p.abmtga1_Scaled.init(i, max, min);
                if (data.canPrint)
                    data.msg.appendText("\n");

                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga_Scaled.set(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga1_Scaled.set(i, y3, y4);

                     if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga_Scaled.getXIndex(i, x) + "  " + y1 + "\n");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga_Scaled.buildY(i);
                data.p.abmtga1_Scaled.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga_Scaled.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga_Scaled.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array(int max, int min)
        {
            // Unscaled counterpart that takes its bounds from the caller; rows with x <= 0 are
            // skipped as in get_gap_array.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                data.p.abmtga.init(i, max, min);
                data.p.abmtga1.init(i, max, min);
                if (data.canPrint)
                    data.msg.appendText("\n");

                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i];
                    // Row values outside the caller's bounds are still passed to set unchanged;
                    // only the sign of x is tested.
                    if(x>0){

                    data.p.abmtga.set(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i];
                    data.p.abmtga1.set(i, y3, y4);

                     if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga.getXIndex(i, x) + "  " + y1 + "\n");
                    }
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga.buildY(i);
                data.p.abmtga1.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array_retrain()
        {
            // Works like get_gap_array without calling init, so slice i is not reset and keeps
            // whatever it held from earlier calls before these set calls.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");

                // Rows with x <= 0 are skipped here too, for both structures.
                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i];
                    if(x>0){
                    data.p.abmtga.set(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i];
                    data.p.abmtga1.set(i, y3, y4);
                    
                    if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga.getXIndex(i, x) + "  " + y1 + "\n");
                    }
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga.buildY(i);
                data.p.abmtga1.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array_Scaled_retrain()
        {
            // Works like get_gap_array_Scaled without calling init, so the _Scaled slices are not
            // reset before the scaled values are set; every row is used, whatever its x.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");

                // The same integer scaling applies: at 20 percent, y = 50 is stored as 60.
                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga_Scaled.set(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga1_Scaled.set(i, y3, y4);

                     if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga_Scaled.getXIndex(i, x) + "  " + y1 + "\n");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga_Scaled.buildY(i);
                data.p.abmtga1_Scaled.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga_Scaled.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga_Scaled.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array_reverse()
        {
            // Mirrors get_gap_array but calls reverseSet for both structures and, like the retrain
            // pass, never calls init; rows with x <= 0 are skipped.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");

                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i];
                    if (x > 0)
                    {
                        // Reverse setting, followed by buildY, is the only step that differs from
                        // the retrain pass.
                        data.p.abmtga.reverseSet(i, x, y1);

                        y3 = data.advSWArray_percent[j][0];
                        y4 = data.advSWArray_percent[j][i];
                        data.p.abmtga1.reverseSet(i, y3, y4);

                        if (data.canPrint)
                            data.msg.appendText(x + "  " + data.p.abmtga.getXIndex(i, x) + "  " + y1 + "\n");
                    }
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga.buildY(i);
                data.p.abmtga1.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void get_gap_array_Scaled_reverse()
        {
            // Scaled reverseSet pass with no init; unlike get_gap_array_reverse, every row is
            // used, whatever its x.
            int M = data.M;
            int N = data.advSWArray.Length;
            int i, j;
            int max = this.getMax();
            int min = this.getMin();
            //----------------
            int x;
            int y1, y2, y3, y4;
            //---------------------
            if (data.canPrint)
            {
                data.msg.appendText("max = " + this.getMax() + "  min = " + this.getMin() + "\n");
            }
            for (i = 1; i <= (M - 2); i++)
            {
                if (data.canPrint)
                {
                    data.msg.appendText("k = " + i + " -----------------\n");
                    //*****************************
                    data.msg.appendText(".");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");

                for (j = 0; j < N; j++)
                {
                    x = data.advSWArray[j][0];
                    y1 = data.advSWArray[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    // y is scaled before reverseSet, so at 20 percent a stored 50 arrives as 60.
                    data.p.abmtga_Scaled.reverseSet(i, x, y1);

                    y3 = data.advSWArray_percent[j][0];
                    y4 = data.advSWArray_percent[j][i] * (100 + (data.p.iNeuralFilterPercent)) / 100;
                    data.p.abmtga1_Scaled.reverseSet(i, y3, y4);

                     if (data.canPrint)
                        data.msg.appendText(x + "  " + data.p.abmtga_Scaled.getXIndex(i, x) + "  " + y1 + "\n");
                }
                if (data.canPrint)
                    data.msg.appendText("\n");
                //-----------
                data.p.abmtga_Scaled.buildY(i);
                data.p.abmtga1_Scaled.buildY(i);
                if (data.canPrint)
                {
                    data.msg.appendText("max -----------------\n");
                    data.p.abmtga_Scaled.printXYMax(i);
                    data.msg.appendText("min -----------------\n");
                    data.p.abmtga_Scaled.printXYMin(i);
                }
            }
        }
        //----------------------------------------------------------------
        internal void test_get()
        {
            // Reads slices 1 and 2 of abmtga, so its output reflects whatever one of the passes
            // above last stored there.
            int max,min,y;
            int x;
            for (int k = 1; k <= 2; k++)
            {
                data.msg.appendText("k = " + k + " -----------------\n");
                int Xmin = data.p.abmtga.getXMin(k);
                int Xmax = data.p.abmtga.getXMax(k);
                // dx is one twentieth of the x range but only 10 steps are taken, so the samples
                // cover the lower half: Xmin 0 and Xmax 200 give dx 10 and x = 0, 10, ..., 90. A
                // range under 20 makes dx 0, so all ten samples land on Xmin.
                int dx = (Xmax - Xmin) / 20;
                for (int i = 0; i < 10; i++)
                {
                    x = Xmin + i * dx;
                    max = data.p.abmtga.getYMax(k, x);
                    min = data.p.abmtga.getYMin(k, x);
                    y = data.p.abmtga.getXIndex(k, x);
                    data.msg.appendText(x + "  " + y + "  " + max + "  " + min + "\n");
                }
            }
        }
        //----------------------------------------------------------------
        internal void test_gap_array_2()
        {
            // Builds a standalone two-slice DataStructureNF (constructor arguments 2 and 100) and
            // fills slices 0 and 1 with fixed numbers, independent of the packet's tables.
            DataStructureNF T = new DataStructureNF(2, 100, data.p.a.msg);
            int x1, y1;
            for (int k = 0; k < 2; k++)
            {
                data.msg.appendText("k = " + k + " -----------------\n");
                // The bounds 1234 and 27 enclose every x used: 127 + 10*i*i gives 127, 137, 167,
                // 217, 287, 377, 487, 617, 767 and 937 for i = 0..9.
                T.init(k, 1234, 27);
                data.msg.appendText("\n");
                for (int i = 0; i < 10; i++)
                {
                    x1 = 127 + i * i * 10;
                    y1 = 300 - 20 * i;
                    T.set(k, x1, y1);
                    data.msg.appendText(x1 + "  " + T.getXIndex(k, x1) + "  " + y1 + "\n");
                }
                data.msg.appendText("\n");
                for (int i = 0; i < 10; i++)
                {
                    // The second pass reuses the same ten x values with y rising from 100 to 280,
                    // so each x receives two y values; for example, 127 gets 300 and then 100, and
                    // 937 gets 120 and then 280.
                    x1 = 127 + i * i * 10;
                    y1 = 100 + 20 * i;
                    T.set(k, x1, y1);
                    data.msg.appendText(x1 + "  " + T.getXIndex(k, x1) + "  " + y1 + "\n");
                }
                data.msg.appendText("\n");
                // buildY runs only after both passes, so it sees both y values for every x before
                // the max and min printouts.
                T.buildY(k);
                data.msg.appendText("max -----------------\n");
                T.printXYMax(k);
                data.msg.appendText("min -----------------\n");
                T.printXYMin(k);
            }
        }
        //----------------------------------------------------------------
        private void test_gap2()
        {
            // Repeats the same two-pass pattern on a single DataStructureNFGapCell, which takes no
            // slice index, and ends with both the max and the min printouts.
            DataStructureNFGapCell T = new DataStructureNFGapCell(100, data.p.a.msg);
            int x1, y1;
            T.init(1234, 27);
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 300 - 20 * i;
                T.set(x1, y1);
                data.msg.appendText(x1 + "  " + T.getXIndex(x1) + "  " + y1 + "\n");
            }
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 100 + 20 * i;
                T.set(x1, y1);
                data.msg.appendText(x1 + "  " + T.getXIndex(x1) + "  " + y1 + "\n");
            }
            data.msg.appendText("\n");
            T.buildY();
            data.msg.appendText("\n");
            T.printXYMax();
            T.printXYMin();
        }
        //--------------------------------------------------------
        private void test_Line2()
        {
            // Repeats the two-pass pattern on a DataStructureNFSingleCell initialised with 0 as
            // its third argument, printed through printXY.
            DataStructureNFSingleCell a;
            int x1, y1;
            a = new DataStructureNFSingleCell(100, data.p.a.msg);
            a.init(1234, 27, 0);
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 300 - 20 * i;
                a.set(x1, y1);
                data.msg.appendText(x1 + "  " + a.getXIndex(x1) + "  " + y1 + "\n");
            }
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 100 + 20 * i;
                a.set(x1, y1);
                data.msg.appendText(x1 + "  " + a.getXIndex(x1) + "  " + y1 + "\n");
            }
            data.msg.appendText("\n");
            a.buildY();
            data.msg.appendText("\n");
            a.printXY();
        }
        //----------------------------------------------------------------
        private void test_Line1()
        {
            DataStructureNFSingleCell a;
            int x1, y1;
            a = new DataStructureNFSingleCell(100, data.p.a.msg);
            // Initialised with 1 as its third argument, and given only the falling y values before
            // the reads below.
            a.init(1234, 27, 1);
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 300 - 20 * i;
                a.set(x1, y1);
                data.msg.appendText(x1 + "  " + a.getXIndex(x1) + "  " + y1 +"\n");
            }
            data.msg.appendText("\n");
            for (int i = 0; i < 10; i++)
            {
                x1 = 127 + i * i * 10;
                y1 = 300 - 20 * i;
                // getY is read at each x before buildY has run, and printed next to the y that was
                // set for that x.
                data.msg.appendText(x1 + "  " + a.getY(x1) + "  " + y1 + "\n");
            }
            data.msg.appendText("\n");
            a.buildY();
            data.msg.appendText("\n");
            a.printXY();
        }
    }
}
