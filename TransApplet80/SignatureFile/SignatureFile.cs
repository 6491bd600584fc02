/*
 * Reads and writes tab-separated signature text files, turning each non-blank line into an
 * ImageSignature80 in an ImageSignatureList. The first signature line fixes the attribute count M
 * for the whole list. write emits each item's toString(), one per line, so read can load that
 * output only if toString keeps this field layout.
 */
using System;
using System.IO;
using Peldador.TransApplet80.ImageSignaturList80;

namespace Peldador.TransApplet80.SignatureFile
{
    /// <summary>
    /// Signature text file: one signature a line, tab-separated: ID, name, path, then the
    /// attributes.
    /// </summary>
    public class SignatureFile
    {
        /// <summary>
        /// Throws IOException for a missing file and FormatException for a malformed line.
        /// </summary>
        public ImageSignatureList read(string file)
        {
            string[] lines = File.ReadAllLines(file);
            ImageSignatureList list = null;
            for (int i = 0; i < lines.Length; i++)
            {
                // Blank lines are skipped, but they still count toward the line numbers in error
                // messages.
                if (lines[i].Trim().Length == 0)
                    continue;
                string[] t = lines[i].Split('\t');
                if (list == null)
                    list = new ImageSignatureList(t.Length - 3);
                // Fewer than 4 fields means the line has no attribute, and every later line must
                // match the first line's M.
                if (t.Length < 4 || t.Length - 3 != list.getM())
                    throw new FormatException(file + ", line " + (i + 1) + ": not a signature");
                int[] a = new int[t.Length - 3];
                for (int k = 0; k < a.Length; k++)
                    a[k] = int.Parse(t[k + 3]);
                ImageSignature80.ImageSignature80 sig = new ImageSignature80.ImageSignature80();
                sig.setID(t[0]);
                sig.setImageName(t[1]);
                sig.setImagePath(t[2]);
                sig.setSignatureAttributes(a);
                sig.setStatus(1);
                list.InsertAfter(sig);
            }
            // Reached only for a file that is empty or holds only blank lines.
            if (list == null)
                throw new FormatException(file + " holds no signature");
            return list;
        }

        public void write(string file, ImageSignatureList list)
        {
            using (StreamWriter w = new StreamWriter(file))
            {
                for (list.Reset(); !list.EndOfList(); list.Advance())
                    w.WriteLine(list.CurrentItem().toString());
            }
        }
    }
}
