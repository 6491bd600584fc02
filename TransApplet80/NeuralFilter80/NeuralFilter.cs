using System;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.Results_1N80;
using Signature = Peldador.TransApplet80.ImageSignature80.ImageSignature80;

namespace Peldador.TransApplet80.NeuralFilter80
{
    /// <summary>
    /// 1:N matching: compares a signature with each signature of a library.
    /// </summary>
    public class NeuralFilter
    {
        private Helper80.Helper80 h80;
        private RichTextBox display;
        private ImageLibrary library;

        /// <summary>
        /// Lowest score, 0 to 100, that counts as a match.
        /// </summary>
        internal int threshold = 90;

        public NeuralFilter(RichTextBox display1)
        {
            display = display1;
            h80 = new Helper80.Helper80(display);
        }

        public bool setLibrary(ImageLibrary lib)
        {
            if (lib == null || lib.getNumberOfSigutures() == 0)
                return false;
            library = lib;
            return true;
        }

        /// <summary>
        /// The library signatures that match sig, each with its score; null when it can't match.
        /// </summary>
        public Results_1N findMatch1N(Signature sig)
        {
            if (library == null || sig == null || sig.getStatus() <= 0)
            {
                h80.appendText("NeuralFilter: no library or no key signature!\n");
                return null;
            }
            Results_1N r = new Results_1N(display);
            ImageSignatureList list = library.getList();
            for (list.Reset(); !list.EndOfList(); list.Advance())
            {
                Signature s = list.CurrentItem();
                int score = getScore(sig, s);
                if (score < threshold)
                    continue;
                r.addImageID(s.getID()); r.addImageName(s.getImageName()); r.addImagePath(s.getImagePath());
                r.addScore("" + score); r.addX("0"); r.addY("0"); r.addW("" + s.getSignatureAttributes(s.getNumberOfAttributes() - 2));
                r.addH("" + s.getSignatureAttributes(s.getNumberOfAttributes() - 1));
            }
            return r;
        }

        /// <summary>
        /// 100 less a quarter of the mean brightness difference (0..1000) over a0 and the grid
        /// cells, so a mean difference of 40 scores 90 and one of 400 or more 0; the width and
        /// height are not compared.
        /// </summary>
        internal int getScore(Signature c1, Signature c2)
        {
            int n = Math.Min(c1.getNumberOfAttributes(), c2.getNumberOfAttributes()) - 2;
            if (n <= 0)
                return 0;
            long sum = 0;
            for (int i = 0; i < n; i++)
                sum += Math.Abs(c1.getSignatureAttributes(i) - c2.getSignatureAttributes(i));
            return (int)Math.Max(0, 100 - sum / n / 4);
        }
    }
}
