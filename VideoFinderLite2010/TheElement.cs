/*
 * Holds one match result as text fields and joins them into a single tab-separated line.
 */
namespace VideoFinderLite2010
{
    class TheElement
    {
        internal string theID = "";
        /// <summary>
        /// The results list matches entries by this name when merging repeated results.
        /// </summary>
        internal string theName = null;
        internal string thePath = "";
        internal string theX = "";
        internal string theY = "";
        internal string theW = "";
        internal string theH = "";
        /// <summary>
        /// Kept as text, but merging parses it as a whole number and adds the two scores together.
        /// </summary>
        internal string theScore = "";


        /// <summary>
        /// convert to a string
        /// </summary>        
        internal string toString()
        {
            // Score is written third, ahead of the X, Y, W and H values, unlike the order of the
            // fields.
            return (theID) +
                    "\t" + theName +
                    "\t" + thePath +
                    "\t" + theScore +
                    "\t" + theX +
                    "\t" + theY +
                    "\t" + theW +
                    "\t" + theH;
        }
    }
}
