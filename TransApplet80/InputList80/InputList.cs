/*
 * Carries an integer status and eighteen public string arrays with no behavior; every array starts
 * null and status starts at 0, so readers must check arrays for null before indexing.
 */
namespace Peldador.TransApplet80.InputList80
{
    public class InputList
    {
        public int status = 0;

        public string[] imageAbsoultePath = null;
        public string[] imageID = null;
        public string[] imageName = null;
        public string[] imagePath = null;

        /// <summary>
        /// Position and size values are stored as text, so callers must parse them before
        /// arithmetic.
        /// </summary>
        public string[] imageX = null;
        public string[] imageY = null;
        public string[] imageW = null;
        public string[] imageH = null;

        public string[] key0 = null;
        public string[] key1 = null;
        public string[] key2 = null;
        public string[] key3 = null;
        public string[] key4 = null;
        public string[] key5 = null;
        public string[] key6 = null;
        public string[] key7 = null;
        public string[] key8 = null;
        public string[] key9 = null;
    }
}
