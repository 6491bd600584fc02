/*
 * Scores an image signature by finding its smallest distance to any signature in a loaded library
 * and mapping that distance to a banded score. ScoreEngine creates the display helper and library,
 * loadLibrary fills the library, and getScore returns -1 for a missing or empty library before
 * handing off to ScoreEngineLayer. The layer walks the library's list cursor, sums per-attribute
 * percentage differences, and keeps the minimum.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageLibrary80;

namespace Peldador.TransApplet80.ScoreEngine
{
    /// <summary>
    /// Reads the library through the owning engine, so it always sees whatever that engine last
    /// loaded.
    /// </summary>
    class ScoreEngineLayer
    {

        Helper80.Helper80 h80;

        ScoreEngine engine;
        internal ScoreEngineLayer(ScoreEngine engine1)
        {
            engine = engine1;
        }


        /// <summary>
        /// Lower distance gives a higher score, for example a distance of 12 falls in the under-20
        /// band and returns 70; anything 50 or more returns 30.
        /// </summary>
        public int getScore(ImageSignature80.ImageSignature80 sig, Helper80.Helper80 msg)
        {
            h80 = msg;
            int distance = getMinimalDistance(sig);

            if (distance < 5)
                return 85;
            else if (distance < 10)
                return 80;
            else if (distance < 20)
                return 70;
            else if (distance < 30)
                return 60;
            else if (distance < 40)
                return 50;
            else if (distance < 50)
                return 40;
            else return 30;

        }


        private int getMinimalDistance(ImageSignature80.ImageSignature80 sig1)
        {
            // The list cursor is shared state, so it must be rewound here or a second call would
            // start where the previous walk ended.
            engine.lib.getList().Reset();
            // If the list holds no items, this starting value is returned unchanged, which maps to
            // the lowest score band.
            int minimal_distance = 10000;
            int current_distance = 10000;

            while (!engine.lib.getList().EndOfList())
            {
                ImageSignature80.ImageSignature80 item = engine.lib.getList().CurrentItem();


                current_distance = L1_distance(sig1, item);
                minimal_distance = Math.Min(minimal_distance, current_distance);
                engine.lib.getList().Advance();
            }
            return minimal_distance;
        }

        /// <summary>
        /// Only indices present in both signatures are compared, so extra attributes on the longer
        /// one add nothing.
        /// </summary>
        internal int L1_distance(ImageSignature80.ImageSignature80 c1, ImageSignature80.ImageSignature80 c2)
        {

            int s1 = c1.getNumberOfAttributes();
            int s2 = c2.getNumberOfAttributes();
            int smalls = Math.Min(s1, s2);
            int v1, v2;
            int v = 0;
            for (int i = 0; i < smalls; i++)
            {
                v1 = c1.getSignatureAttributes(i);
                v2 = c2.getSignatureAttributes(i);
                // The L1 distance: the sum of the attribute differences.
                v += L1_distance(v1, v2);

            }
            return v;
        }

        /// <summary>
        /// Returns the gap as an integer percentage of the average, for example 90 and 110 give 20
        /// * 100 / 100 = 20. Values whose sum is 0, such as 5 and -5, give 0.
        /// </summary>
        private int L1_distance(int i1, int i2)
        {
            int absDistance = Math.Abs(i1 - i2);
            if (absDistance == 0)
                return 0;
            int avg = Math.Abs(i1 + i2) / 2;
            if (avg == 0)
                return 0;
            return absDistance * 100 / (avg);
        }

    }


    public class ScoreEngine : I_ScoreEngine
    {
        internal RichTextBox display;
        internal Helper80.Helper80 msg;
        internal ScoreEngineLayer meLayer;

        public ImageLibrary lib;
        internal bool canPrint;

        public ScoreEngine(RichTextBox display1)
        {
            display = display1;
            msg = new Helper80.Helper80(display);
            lib = new ImageLibrary(display1);
            lib.setSignatureType(1);
            meLayer = new ScoreEngineLayer(this);
        }

        /// <summary>
        /// Returns true only when the load succeeds without throwing; exceptions are written to the
        /// display rather than rethrown.
        /// </summary>
        public bool loadLibrary(string lib1_txt)
        {

            if (lib == null)
            {
                msg.appendText("Unable to find library, "
                    + lib1_txt + "!\n");
                return false;
            }

            try
            {
                bool rtn = lib.load(lib1_txt);

                if (rtn)
                    msg.appendText("Library loaded!\n");
                else
                    return false;
            }

            catch (Exception e)
            {
                msg.appendText(e.ToString() + "\n");
                return false;
            }
            return true;
        }

        



        /// <summary>
        /// -1 marks "no library to score against", which lies outside the 30 to 85 range the layer
        /// returns.
        /// </summary>
        public int getScore(ImageSignature80.ImageSignature80 sig)
        {
            if (lib == null)
            {
                return -1;
            }

            if (lib.getNumberOfSigutures() == 0)
            {
                return -1;
            }
            return meLayer.getScore(sig, msg);
        }

        /// <summary>
        /// Returns the raw summed distance between two signatures, not a banded score.
        /// </summary>
        public int getScore(ImageSignature80.ImageSignature80 c1, ImageSignature80.ImageSignature80 c2)
        {


            return meLayer.L1_distance(c1, c2);

        }
    }

    interface I_ScoreEngine
    {
        int getScore(ImageSignature80.ImageSignature80 sig);
    }

}
