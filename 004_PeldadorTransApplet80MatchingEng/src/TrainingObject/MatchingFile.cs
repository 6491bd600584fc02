using System;
using System.IO;
using Peldador.TransApplet80.MatchingEngineTraining80;

namespace Peldador.TransApplet80.MatchingFile
{
    /// <summary>
    /// Reads a match file: one pair a line, tab-separated: an ID, the template image's name and the
    /// matching image's name. Blank lines are skipped.
    /// </summary>
    public class MatchingFile
    {
        /// <summary>
        /// Throws IOException on a missing file and FormatException on a line of fewer than three
        /// fields.
        /// </summary>
        public DataStructureNFMatchPairArray read(string file)
        {
            string[] lines = Array.FindAll(File.ReadAllLines(file), l => l.Trim().Length > 0);
            DataStructureNFMatchPairArray pairs = new DataStructureNFMatchPairArray(lines.Length, 3);
            for (int i = 0; i < lines.Length; i++)
            {
                string[] t = lines[i].Split('\t');
                if (t.Length < 3)
                    throw new FormatException(file + ": line \"" + lines[i] + "\" is not ID, name, name");
                for (int j = 0; j < 3; j++)
                    pairs.getElement(i).setElement(t[j].Trim(), j);
            }
            return pairs;
        }
    }
}
