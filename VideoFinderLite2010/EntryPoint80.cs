/*
 * Builds and holds the TransApplet80 image-processing components for one form, and all of them
 * report to a shared RichTextBox. The constructor runs init, which creates each object in
 * dependency order and wires the packet and filter stages into one ImageSignatureFilter.
 * setSignatureType later clamps a signature type and pushes it into both ImageSignature80 objects
 * and the signature filter.
 */
using System;
using System.Windows.Forms;

using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.TransAppletParameters80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.BioFilter80;
using Peldador.TransApplet80.NeuralFilter80;

namespace VideoFinderLite2010
{
    ///////////////// EntryPoint80 /////////////////////////////
    class EntryPoint80
    {
        /// <summary>
        /// Output target for the message window and for most components made in init; the
        /// constructor sets it before init runs.
        /// </summary>
        internal RichTextBox display;

        // a bridge between object output to form display
        public MessageWindow msg;

        // an object to process the image to create image signature
        public ImageSignature80 imageSignature;
        public ImageSignature80 imageSignature1;

        // an object to process signature for 1:N search
        public Results_1N results_1N;

        // an object to dump image file to image data packet
        public ImagePacket80 imagePacket;

        // an object to parameterize various components
        public TranaAppletParameters tranAppletPara;

        public ImagePreProcessing80 imagePreProcessingFilter;
        public ImageProcessing80 imageProcessingFilter;
        public ReductionFilter80 reductionFilter;
        public ImageSignatureFilter signatureFilter;
        public ImageLibrary imageLibrary;
        public BioFilter bioFilter;
        public NeuralFilter neuralFilter;

        bool status = true;

        /// <summary>
        /// Kept to 0 or 1 by setSignatureType; init hands the image library the starting value 1.
        /// </summary>
        internal int signatureType = 1;   // 1 for finger signature

        /// <summary>
        /// The result of init is discarded, so a failed setup shows only through status and the
        /// text written to the display.
        /// </summary>
        internal EntryPoint80(RichTextBox display1)
        {
            display = display1;

            init();
        }

        bool init()
        {
            // Created before the try block so that the catch handler can write the exception text
            // through it.
            msg = new MessageWindow(display);

            try
            {
                imageSignature = new ImageSignature80();
                imageSignature1 = new ImageSignature80();
                results_1N = new Results_1N(display);

                imagePacket = new ImagePacket80();
                tranAppletPara = new TranaAppletParameters();
                imagePreProcessingFilter = new ImagePreProcessing80(display);
                imageProcessingFilter = new ImageProcessing80();
                reductionFilter = new ReductionFilter80();

                // Takes the packet, pre-processing, processing and reduction objects created just
                // above, so those four must be built first.
                signatureFilter = new ImageSignatureFilter(display,
                   imagePacket, imagePreProcessingFilter,
                   imageProcessingFilter, reductionFilter);


                imageLibrary = new ImageLibrary(display);
                // The library gets the signature type only here; later setSignatureType calls do
                // not update it.
                imageLibrary.setSignatureType(signatureType);

                neuralFilter = new NeuralFilter(display);
                bioFilter = new BioFilter(display);
            }
            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                status = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clamps the request into 0..1: for example, -3 becomes 0, 5 becomes 1, and 0 or 1 pass
        /// through unchanged.
        /// </summary>
        public void setSignatureType(int x)
        {
            if (x < 0)
                signatureType = 0;
            else if (x > 1)
                signatureType = 1;
            else
                signatureType = x;

            // Relies on init having created these three objects; each one receives the clamped
            // value, not the raw argument.
            imageSignature.setSignatureType(signatureType);
            imageSignature1.setSignatureType(signatureType);
            signatureFilter.setSignatureType(signatureType);
        }
    }
}
