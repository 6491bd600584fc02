using System.Collections.Generic;

namespace Peldador.TransApplet80.ImageSignaturList80
{
    /// <summary>
    /// List of signatures of M attributes each, walked with a cursor.
    /// </summary>
    public class ImageSignatureList
    {
        private List<ImageSignature80.ImageSignature80> items = new List<ImageSignature80.ImageSignature80>();
        private int current = 0;
        private int M;

        public ImageSignatureList(int m)
        {
            M = m;
        }

        /// <summary>
        /// Inserts after the cursor and makes the new signature the current one, so repeated
        /// inserts keep their order.
        /// </summary>
        public void InsertAfter(ImageSignature80.ImageSignature80 x)
        {
            current = items.Count == 0 ? 0 : System.Math.Min(current + 1, items.Count);
            items.Insert(current, x);
        }

        public void Reset() { current = 0; }
        public bool EndOfList() { return current >= items.Count; }
        public void Advance() { current++; }
        public int getN() { return items.Count; }
        public int getM() { return M; }

        public ImageSignature80.ImageSignature80 CurrentItem()
        {
            return EndOfList() ? null : items[current];
        }
    }
}
