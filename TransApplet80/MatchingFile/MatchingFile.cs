using System;
using System.Collections.Generic;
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
            List<string> lines = new List<string>();
            foreach (string line in File.ReadAllLines(file))
                if (line.Trim().Length > 0)
                    lines.Add(line);
            DataStructureNFMatchPairArray pairs = new DataStructureNFMatchPairArray(lines.Count, 3);
            for (int i = 0; i < lines.Count; i++)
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
