/*
 * Keeps signatures in an ImageSignatureList and reads and writes them through SignatureFile. load
 * and loadLibraryList start a new list, loadAdditionalLibraryList adds each file's signatures
 * after the current last one, and backup writes the whole list to one file. Failures are reported
 * in the text box and make the result false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageSignaturList80;

namespace Peldador.TransApplet80.ImageLibrary80
{
    /// <summary>
    /// A library of signatures, kept in a signature file.
    /// </summary>
    public class ImageLibrary
    {
        private Helper80.Helper80 h80;
        private int signatureType = 1;
        private ImageSignatureList list;

        public ImageLibrary(RichTextBox display)
        {
            h80 = new Helper80.Helper80(display);
            // The starting list's width follows the signature type set at construction: type 1
            // gives an 8x8 grid, so 67 attributes.
            list = new ImageSignatureList(numberOfAttributes());
        }

        public void setSignatureType(int x)
        {
            signatureType = x;
        }

        // a0, the grid cells, width and height
        private int numberOfAttributes()
        {
            // Type 0 gives a 4x4 grid and 19 attributes; any other type gives 8x8 and 67.
            int grid = signatureType == 0 ? 4 : 8;
            return grid * grid + 3;
        }

        public bool load(string file)
        {
            return loadLibraryList(new string[] { file });
        }

        public bool loadLibraryList(string[] files)
        {
            list = new ImageSignatureList(numberOfAttributes());
            return loadAdditionalLibraryList(files);
        }

        /// <summary>
        /// Adds the signatures of every file; a file that fails is reported and adds nothing.
        /// </summary>
        public bool loadAdditionalLibraryList(string[] files)
        {
            if (files == null)
            {
                h80.appendText("No library file given!\n");
                return false;
            }
            bool ok = true;
            // new signatures go after the last one
            while (!list.EndOfList())
                list.Advance();
            foreach (string file in files)
            {
                try
                {
                    ImageSignatureList l = new SignatureFile.SignatureFile().read(file);
                    // While the list is still empty it is replaced by one with the attribute count
                    // of the file just read, so that file sets the width.
                    if (list.getN() == 0)
                        list = new ImageSignatureList(l.getM());
                    for (l.Reset(); !l.EndOfList(); l.Advance())
                        list.InsertAfter(l.CurrentItem());
                }
                catch (Exception e)
                {
                    h80.appendText("Library " + file + " fails: " + e.Message + "\n");
                    ok = false;
                }
            }
            return ok;
        }

        public bool backup(string file)
        {
            try
            {
                new SignatureFile.SignatureFile().write(file, list);
                return true;
            }
            catch (Exception e)
            {
                h80.appendText("Library " + file + " fails: " + e.Message + "\n");
                return false;
            }
        }

        public ImageSignatureList getList()
        {
            return list;
        }

        public int getNumberOfSigutures()
        {
            return list.getN();
        }

        public string toString()
        {
            StringBuilder s = new StringBuilder();
            // This walks the shared cursor, which afterwards stands past the last signature.
            for (list.Reset(); !list.EndOfList(); list.Advance())
                s.Append(list.CurrentItem().toString() + "\n");
            return s.ToString();
        }

        public void print()
        {
            h80.appendText(toString());
        }
    }
}
