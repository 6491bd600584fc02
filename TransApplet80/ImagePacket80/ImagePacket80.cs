using System.Drawing;

namespace Peldador.TransApplet80.ImagePacket80
{
    /// <summary>
    /// The image a filter works on, and the normalization grid the signature filter leaves: the
    /// image in cells of 4x4 pixels, row-major (w + h * normalizationW), 49 where a cell is darker
    /// than the image's mean and 48 (background) elsewhere.
    /// </summary>
    public class ImagePacket80
    {
        public Bitmap imageOriginal;
        public string name = "";
        public string ID = "";
        public string path = "";
        public int[] normalization;
        public int normalizationW;
        public int normalizationH;
    }
}
