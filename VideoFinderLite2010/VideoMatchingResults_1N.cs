using System;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.Helper80;

namespace VideoFinderLite2010
{
    public class VideoMatchingResults_1N
    {
        /// <summary>
        /// Fixed-capacity store; only the first N slots are live, and slots past N may still hold
        /// stale elements after clear.
        /// </summary>
        internal TheElement[] theArray;
        internal Helper80 h80;
        int N = 0;

        /// <summary>
        /// constructor of VideoMatchingResults_1N
        /// </summary>
        /// <param name="NumberOfElements">maximum number of element</param>
        /// <param name="h">the helper object</param>
        public VideoMatchingResults_1N(int NumberOfElements, Helper80 h)
        {
            // Capacity is fixed here and never grows; inserting a new name when N equals this
            // length throws, which setElement catches and reports.
            theArray = new TheElement[NumberOfElements];
            N = 0;
            h80 = h;
        }

        /// <summary>
        /// constructor of VideoMatchingResults_1N
        /// </summary>
        /// <param name="NumberOfElements">maximum number of element</param>
        public VideoMatchingResults_1N(int NumberOfElements)
        {
            theArray = new TheElement[NumberOfElements];
            N = 0;
            // Errors are written to a RichTextBox that is never shown, so messages from this
            // instance are not visible anywhere.
            h80 = new Helper80(new System.Windows.Forms.RichTextBox());
        }

        /// <summary>
        /// store a new result
        /// </summary>
        /// <param name="newElement">the result</param>        
        private bool setElement(TheElement newElement)
        {
            try
            {
                // store the data
                theArray[N] = new TheElement();
                // Fields are copied into a fresh element, so later changes to the caller's object
                // do not alter the stored result.
                theArray[N].theID = newElement.theID;
                theArray[N].theName = newElement.theName;
                theArray[N].thePath = newElement.thePath;
                theArray[N].theScore = newElement.theScore;
                theArray[N].theX = newElement.theX;
                theArray[N].theY = newElement.theY;
                theArray[N].theW = newElement.theW;
                theArray[N].theH = newElement.theH;

                // increment the number of element
                N++;
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// find the existing results
        /// </summary>
        /// <param name="newElement">the result</param>        
        private int findElement(TheElement newElement)
        {
            int i;
            if (N <= 0) return -1;

            try
            {
                for (i = 0; i < N; i++)
                {
                    // Matching is by exact, case-sensitive name; a stored element with a null name
                    // makes this throw and the search reports no match.
                    if (theArray[i].theName.Equals(newElement.theName))
                        return i;
                }

                return -1;
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return -1;
            }
        }

        /// <summary>
        /// add the score to an existing result
        /// </summary>
        /// <param name="newElement">the result</param>        
        /// <param name="index">the index of the existing result</param>        
        private bool modifyElement(TheElement newElement, int index)
        {
            try
            {
                // Scores are decimal integer strings; "5" plus "7" stores "12". A non-numeric or
                // empty score fails the parse and leaves the stored score unchanged.
                long oldScore = long.Parse(theArray[index].theScore);
                long newScore = long.Parse(newElement.theScore);

                theArray[index].theScore = (oldScore + newScore) + "";
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }

            return true;
        }

        /// <summary>
        /// insert the result
        /// </summary>
        /// <param name="newElement">the result</param>        
        internal bool insertElement(TheElement newElement)
        {
            try
            {
                int i = findElement(newElement);

                // A negative index means the name is not stored yet, so it is added as a new
                // element rather than merged.
                if (i < 0)
                    return setElement(newElement);
                else
                    return modifyElement(newElement, i);

            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return false;
            }
        }


        /// <summary>
        /// convert to a string
        /// </summary>
        internal string toString()
        {
            try
            {
                string S = "";

                for (int i = 0; i < N; i++)
                {
                    S += theArray[i].toString() + "\n";
                }

                return S;
            }
            catch (Exception ex)
            {
                appendText(ex.ToString() + "\n");
                return null;
            }
        }


        /// <summary>
        /// get the number of the data element
        /// </summary>                
        internal int getN()
        {
            return N;
        }


        /// <summary>
        /// get the element at index i
        /// </summary>
        internal TheElement getElement(int i)
        {
            // Out-of-range indexes return an empty element instead of throwing, so callers cannot
            // tell a miss from a real entry.
            if (i < 0 || i >= N) return new TheElement();

            return theArray[i];
        }


        /// <summary>
        /// Clear all data
        /// </summary>
        internal void clear()
        {
            // Only the count is reset; old elements are overwritten by later inserts.
            N = 0;
        }

        internal void appendText(string s)
        {
            h80.appendText(s);
        }
    }
}
