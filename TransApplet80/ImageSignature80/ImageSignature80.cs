using System.Text;

namespace Peldador.TransApplet80.ImageSignature80
{
    /// <summary>
    /// Signature of an image or region: a0 is the mean brightness (0 black .. 1000 white), then
    /// the mean brightness of each cell of a grid over it (8x8 for type 1, the finger signature;
    /// 4x4 for type 0), then its width and height in pixels.
    /// </summary>
    public class ImageSignature80
    {
        private int signatureType = 1;
        private int status = 0;
        private string ID = "";
        private string imageName = "";
        private string imagePath = "";
        private int[] attributes = new int[0];

        public void setSignatureType(int x)
        {
            signatureType = x;
        }

        /// <summary>
        /// Above 0 when the signature was computed, 0 or below when it failed.
        /// </summary>
        public int getStatus()
        {
            return status;
        }

        internal void setStatus(int x)
        {
            status = x;
        }

        public string getID() { return ID; }
        public void setID(string x) { ID = x; }
        public string getImageName() { return imageName; }
        public void setImageName(string x) { imageName = x; }
        public string getImagePath() { return imagePath; }
        public void setImagePath(string x) { imagePath = x; }

        public int getSignatureAttributes(int i)
        {
            return attributes[i];
        }

        public int getNumberOfAttributes()
        {
            return attributes.Length;
        }

        internal void setSignatureAttributes(int[] a)
        {
            attributes = a;
        }

        public string toString()
        {
            StringBuilder s = new StringBuilder(ID + "\t" + imageName + "\t" + imagePath);
            foreach (int a in attributes)
                s.Append("\t" + a);
            return s.ToString();
        }
    }
}
