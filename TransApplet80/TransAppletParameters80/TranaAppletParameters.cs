using Peldador.TransApplet80.ImageSignatureFilter80;

namespace Peldador.TransApplet80.TransAppletParameters80
{
    /// <summary>
    /// Settings of the filters for each product of the suite.
    /// </summary>
    public class TranaAppletParameters
    {
        /// <summary>
        /// ImageFinderLite: the finger signature (8x8 grid) and threshold cells of 4 pixels.
        /// </summary>
        public bool setImageFinderLite(ImagePreProcessing80.ImagePreProcessing80 pre,
            ImageProcessing80.ImageProcessing80 proc, ReductionFilter80.ReductionFilter80 red,
            ImageSignatureFilter filter)
        {
            if (pre == null || proc == null || red == null || filter == null)
                return false;
            proc.cellSize = 4;
            filter.setSignatureType(1);
            return true;
        }
    }
}
