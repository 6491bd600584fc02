/*
 * Builds the advanced signature arrays from known image pairs. The calls go in this order:
 * init_pairs_dataStructure reads N, M and the pair count N1 into the shared Step0_DataPacket.
 * init_pairs_dataStructure2 allocates 4·N1 zeroed rows of M ints in advSWArray and
 * advSWArray_percent. startTraining then walks every signature, takes the candidate names the
 * pairs table lists for it, and finds the signatures whose names match a candidate; for each
 * match, compareAdvRecord writes three rows into both arrays at iAdvArray. All the state,
 * including the row cursor and the list cursors, lives in the data packet.
 */
using System;
using Peldador.TransApplet80.DataStructureNF80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Helper80;

namespace Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject
{
    class Step2_Pairs
    {
        internal Step0_DataPacket data;
        
        public Step2_Pairs(Step0_DataPacket data1)
        {
            this.data = data1;
        }

        /// <summary>
        /// This function is used to initialize the matrix for the translator program person by pair.
        /// The training record is N x M, the 2 pairs matrix is N1 x M.
        /// </summary>
        internal void init_pairs_dataStructure()
        {
            this.data.N = this.data.signatures.getN();
            this.data.M = this.data.signatures.getM();
            this.data.N1 = this.data.pairs.getN();
            this.data.tempList = new String[this.data.N1];   
        }
        /// <summary>
        /// Ninterval and Nsize are only printed. Each pair record gets four rows while each match
        /// uses three, and new int arrays start at zero, so rows and columns that are never written
        /// read as 0. iAdvArray is reset so that filling starts at row 0.
        /// </summary>
        internal void init_pairs_dataStructure2(int Ninterval, int Nsize)
        {
            this.data.advSWArray = new int[this.data.N1 * 4][];
            this.data.advSWArray_percent = new int[this.data.N1 * 4][];
            for (int i = 0; i < data.advSWArray.Length; i++)
            {
                data.advSWArray[i] = new int[data.M];
                data.advSWArray_percent[i] = new int[data.M];
            }

            if(data.canPrint)
                this.data.msg.appendText("Ninterval, NSie = "+Ninterval + " "+Nsize+"\n");
            
            this.data.iAdvArray = 0;
        }
        /// <summary>
        /// Prints only advSWArray, every row across all M columns, including rows no match has
        /// written.
        /// </summary>
        internal void print_AdvArray()
        {
            data.msg.appendText("\nAdvanced SW Array\n");
            for (int j = 0; j < data.advSWArray.Length; j++)
            {
                for (int i = 0; i < data.M; i++)
                {
                    data.msg.appendText(data.advSWArray[j][i] + " ");
                }
                data.msg.appendText("\n");
            }
        }

        /// <summary>
        /// Its only return is true. Progress goes to msg, and the display is cleared before
        /// signatures 0, 10, 20 and so on. n_match counts the matches for the current signature,
        /// and n_total sums them over the whole list.
        /// </summary>
        public bool startTraining()
        {
            if(data.canPrint)
                this.data.msg.appendText("getSWCompare!\n");
            
            int current_pair;
            int k;
            int n_match = 0;//number of matches
            int n_total = 0;

            ImageSignature80.ImageSignature80 next;

            // The inner loop needs its own copy of the list because data.signatures is walked by the
            // outer loop, and both walks would otherwise share one cursor.
            ImageSignatureList signatureCopy = new ImageSignatureList(data.signatures.getM());//<== creates new list

            // The list cursor is shared state, so it is reset before the copy is filled and again
            // before the outer walk, since the copy loop leaves it at the end.
            data.signatures.Reset();
            while (!data.signatures.EndOfList())
            {
                signatureCopy.InsertAfter(data.signatures.CurrentItem());
                data.signatures.Advance();
            }
            String[] candidates;
            String currentName, candidateName, nextName;
            
            int numberOfCandidates = 0;

            current_pair = 0;
            data.signatures.Reset();
            while (!data.signatures.EndOfList())
            {
                data.signature = data.signatures.CurrentItem();
                n_match = 0;
                if (current_pair % 10 == 0)
                    data.msg.setText("");
                data.msg.appendText(current_pair + ": " + data.signature.getImageName() + "\n");
                currentName = data.signature.getImageName();
                // Only names listed against the current image in pairs are looked for, so a
                // signature with no entry there records no pair.
                candidates = getCandidateList(currentName);

                numberOfCandidates = candidates.Length;
                if(data.canPrint)
                    data.msg.appendText("\tK = " + numberOfCandidates + "\n");
                // Each candidate is compared with every signature in the copy, so duplicate names
                // in the pairs table or in the list give repeated matches and use extra rows.
                for (int l = 0; l < numberOfCandidates; l++)
                {
                    candidateName = candidates[l];
                    k = 0;
                    signatureCopy.Reset();
                    while (!signatureCopy.EndOfList())
                    {
                        next = signatureCopy.CurrentItem();
                        nextName = next.getImageName();
                        
                        if (match(candidateName, nextName))
                        {
                            n_match = n_match + 1;
                            if(data.canPrint){
                                data.msg.appendText("\t" + candidateName);
                                data.msg.appendText(" " + n_match + "\n"); 
                            }
                            
                            // Each match takes three rows starting at iAdvArray, in both arrays at
                            // once.
                            compareAdvRecord(data.signature, next);
                        }
                        signatureCopy.Advance();
                        k++;
                    }                                                     
                }

                n_total = n_total + n_match;
                if( (n_match==0) && data.canPrint)
                    data.msg.appendText("\tNo Match\n");
                data.signatures.Advance();
                current_pair++;
            }
            data.msg.appendText("Number of Matches = " + n_total + "\n");

            return true;
        }
        /// <summary>
        /// this method is to filter out those signature candidates and then compare
        /// the advanced data of each pair.
        /// </summary>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <returns></returns>
        private bool compareAdvRecord(ImageSignature80.ImageSignature80 c1, ImageSignature80.ImageSignature80 c2)
        {
            int j = 0;
            try
            {
                int i1, i2, i3;
                bool flag = true;
                // Columns 0 to M-3 are filled, and the last two columns of each row keep the zero
                // from allocation. Column 0 holds the mean and then each raw value: with c1=31 and
                // c2=50 the three rows get 40, 31 and 50 in both arrays. Every later column puts
                // the same difference in all three rows, absolute in advSWArray and percent in
                // advSWArray_percent.
                for (; j < this.data.M-2 && flag != false; j++)
                {
                    int k = 0;
                    if (k != 3)
                    {
                        i1 = c1.getSignatureAttributes(j);
                        i2 = c2.getSignatureAttributes(j);
                        if (j == 0)
                        {
                            i3 = (i1 + i2) / 2;
                            this.data.advSWArray[this.data.iAdvArray][0] = i3;
                            this.data.advSWArray[this.data.iAdvArray+1][0] = i1;
                            this.data.advSWArray[this.data.iAdvArray+2][0] = i2;
                            this.data.advSWArray_percent[this.data.iAdvArray][0] = (i1+i2)/2;
                            this.data.advSWArray_percent[this.data.iAdvArray+1][0] = i1;
                            this.data.advSWArray_percent[this.data.iAdvArray+2][0] = i2;
                        }
                        else
                        {
                            this.data.advSWArray[this.data.iAdvArray][j] = this.difference0(i1, i2, j, 0);
                            this.data.advSWArray[this.data.iAdvArray+1][j] = this.difference0(i1, i2, j, 0);
                            this.data.advSWArray[this.data.iAdvArray+2][j] = this.difference0(i1, i2, j, 0);
                            this.data.advSWArray_percent[this.data.iAdvArray][j] = this.difference0(i1, i2, j, 1);
                            this.data.advSWArray_percent[this.data.iAdvArray+1][j] = this.difference0(i1, i2, j, 1);
                            this.data.advSWArray_percent[this.data.iAdvArray+2][j] = this.difference0(i1, i2, j, 1);
                        }
                    }
                }
                // The row cursor moves only after all columns are written. If a row index runs
                // past the allocated rows, the catch below logs both array sizes, returns false
                // and leaves the cursor unchanged.
                data.iAdvArray = data.iAdvArray + 3;
                return flag;

            }
            catch (IndexOutOfRangeException e)
            {
                data.msg.appendText(e.ToString() + "\n");
                data.msg.appendText("Horizontal Array size M = " + data.M + " Current Index k = " + j + "\n");
                data.msg.appendText("Vertical Array size = " + data.advSWArray.Length + " Current Index  = " + data.iAdvArray + "\n");
                return false;
            }
        }
        /// <summary>
        /// Percent is the gap relative to the mean of the two values: i1=30 and i2=50 give abs 20
        /// and sum 80, and 20*200/80 = 50. A sum of zero or less gives 0 instead of a division.
        /// type 0 selects abs and any other value selects the percent.
        /// </summary>
        private int difference0(int i1, int i2, int k, int type)
        {
            int abs;
            int per;
            int sum;

            abs = Math.Abs(i1 - i2);
            sum = i1 + i2;
            if (sum > 0)
                per = (abs * 200) / sum;
            else
                per = 0;

            if (type == 0)
                return abs;
            return per;       
        }

        /// <summary>
        /// to determine if the pair is a match
        /// </summary>
        /// <param name="currentName"></param>
        /// <param name="nextName"></param>
        /// <returns></returns>
        internal bool match(String currentName, String nextName)
        {
            string s1, s2;

            // Names are compared without their last extension and without case, so "Dog.JPG" and
            // "dog.bmp" match. Each name must contain a '.', because LastIndexOf returns -1
            // otherwise and Substring then throws.
            int x = currentName.LastIndexOf('.');
            s1 = currentName.Substring(0, x);
            s1 = s1.ToUpper();

            x = nextName.LastIndexOf('.');
            s2 = nextName.Substring(0, x);
            s2 = s2.ToUpper();

            return (s1.CompareTo(s2)) == 0;
        }
        /// <summary>
        /// Candidates come back in record order with duplicates kept; a name with no record gives
        /// an empty array, and startTraining then records nothing for it.
        /// </summary>
        internal String[] getCandidateList(String currentName)
        {
            string t1;
            int num_candidate = 0;
            // tempList holds N1 entries, matching the most candidates one template can have.
            // Column 1 of each pairs record is the name to match and column 2 the candidate file
            // name.
            for (int i = 0; i < data.N1; i++)
            {
                data.pair = data.pairs.getElement(i);
                t1 = data.pair.get(1);//[0] is ftr_name
                if (match(currentName, t1))
                {
                    data.tempList[num_candidate++] = data.pair.get(2);
                }
            }

            // Copies into an array sized to the hit count, because every call reuses tempList and
            // entries past num_candidate may be left over from earlier names.
            String[] candidates = new String[num_candidate];
            for (int i = 0; i < num_candidate; i++)
            {
                candidates[i] = data.tempList[i];
                if(data.canPrint)
                    data.msg.appendText("\t" + candidates[i] + "\n");
            }
            return candidates;
        }

    }


}
