using System.Drawing;
using System.Windows.Forms;

namespace Peldador.TransApplet80.ImagePreProcessing80
{
    /// <summary>
    /// Prepares images before their signature is computed.
    /// </summary>
    public class ImagePreProcessing80
    {
        public ImagePreProcessing80(RichTextBox display)
        {
        }

        public Bitmap getImageInPixelSize(Bitmap b, int w, int h)
        {
            return getRegion(b, new Rectangle(0, 0, b.Width, b.Height), w, h);
        }

        /// <summary>
        /// The region of b drawn into a new bitmap of w x h pixels.
        /// </summary>
        internal Bitmap getRegion(Bitmap b, Rectangle region, int w, int h)
        {
            Bitmap r = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(r))
            {
                g.DrawImage(b, new Rectangle(0, 0, w, h), region, GraphicsUnit.Pixel);
            }
            return r;
        }
    }
}
