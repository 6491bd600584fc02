using System;
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Signature = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

namespace Peldador.TransApplet80.ImageSignatureFilter80
{
    /// <summary>
    /// Computes image signatures: the pre-processing filter cuts the region, the processing
    /// filter gives the brightness and the threshold grid, the reduction filter the attributes.
    /// </summary>
    public class ImageSignatureFilter
    {
        private Helper80.Helper80 h80;
        private ImagePacket80.ImagePacket80 imagePacket;
        private ImagePreProcessing80.ImagePreProcessing80 preProcessing;
        private ImageProcessing80.ImageProcessing80 processing;
        private ReductionFilter80.ReductionFilter80 reduction;
        private int signatureType = 1;

        public ImageSignatureFilter(RichTextBox display, ImagePacket80.ImagePacket80 imagePacket1,
            ImagePreProcessing80.ImagePreProcessing80 preProcessing1,
            ImageProcessing80.ImageProcessing80 processing1,
            ReductionFilter80.ReductionFilter80 reduction1)
        {
            h80 = new Helper80.Helper80(display);
            imagePacket = imagePacket1;
            preProcessing = preProcessing1;
            processing = processing1;
            reduction = reduction1;
        }

        public void setSignatureType(int x)
        {
            signatureType = x;
        }

        /// <summary>
        /// Signature of the region (x, y, w, h) of an image file; w or h 0 takes the whole image.
        /// An unreadable file gives status -1.
        /// </summary>
        public Signature getSignature(string file, string id, int x, int y, int w, int h)
        {
            Signature sig;
            try
            {
                using (Bitmap b = new Bitmap(file))
                {
                    if (w <= 0 || h <= 0)
                        sig = getSignature(b);
                    else
                        using (Bitmap r = preProcessing.getRegion(b, new Rectangle(x, y, w, h), w, h))
                            sig = getSignature(r);
                }
            }
            catch (Exception e)
            {
                h80.appendText("Signature of " + file + " fails: " + e.Message + "\n");
                sig = new Signature();
                sig.setStatus(-1);
            }
            sig.setID(id);
            sig.setImageName(h80.getFileName(file));
            sig.setImagePath(h80.getDirectory(file));
            return sig;
        }

        /// <summary>
        /// Signature of a whole bitmap; also leaves its threshold grid in the image packet.
        /// </summary>
        public Signature getSignature(Bitmap b)
        {
            Signature sig = new Signature();
            sig.setSignatureType(signatureType);
            int[,] brightness = processing.getBrightness(b);
            sig.setSignatureAttributes(reduction.reduce(brightness, signatureType == 0 ? 4 : 8));
            imagePacket.normalization = processing.getThresholdGrid(brightness, processing.cellSize,
                out imagePacket.normalizationW, out imagePacket.normalizationH);
            sig.setStatus(1);
            return sig;
        }
    }
}
