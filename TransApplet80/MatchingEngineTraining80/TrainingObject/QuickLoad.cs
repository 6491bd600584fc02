/*
 * Saves the layer's four tables as one BinaryFormatter-serialized array in a fixed order: abmtga,
 * abmtga1, abmtga_Scaled, abmtga1_Scaled. Loading reads them back in that same order. The
 * no-argument forms use fileName, so a default save and a default load meet at the same file.
 * Failures write a message and return false instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Peldador.TransApplet80.DataStructureNF80;

namespace Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject
{
    /// <summary>
    /// Saves the layer's four bound tables to a file, by default one fixed file next to the running
    /// program, and loads them back (the layer loads the default one at start-up).
    /// </summary>
    class QuickLoad
    {
        /// <summary>
        /// Computed once, from the application base directory, and does not depend on the current
        /// working directory.
        /// </summary>
        internal static readonly string fileName =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NeuralFilterTraining80.dat");
        private MatchingEngineTraingLayer p;

        public QuickLoad(MatchingEngineTraingLayer p1)
        {
            p = p1;
        }

        internal bool saveDataStructure()
        {
            return saveDataStructure(fileName);
        }

        internal bool saveDataStructure(string fileName)
        {
            try
            {
                // FileMode.Create truncates any existing file, so a save replaces the earlier
                // training entirely, and null tables are written as null entries.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    new BinaryFormatter().Serialize(fs,
                        new DataStructureNF[] { p.abmtga, p.abmtga1, p.abmtga_Scaled, p.abmtga1_Scaled });
                return true;
            }
            catch (Exception e)
            {
                p.a.appendText("NeuralFilter: cannot save the training to " + fileName + ": " + e.Message + "\n");
                return false;
            }
        }

        /// <summary>
        /// False, with no message, when nothing was saved yet.
        /// </summary>
        internal bool loadDataStructure()
        {
            return loadDataStructure(fileName);
        }

        internal bool loadDataStructure(string fileName)
        {
            // A missing file returns false with no message.
            if (!File.Exists(fileName))
                return false;
            try
            {
                DataStructureNF[] t;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    t = (DataStructureNF[])new BinaryFormatter().Deserialize(fs);
                // These indexes must match the order used in saveDataStructure.
                p.abmtga = t[0];
                p.abmtga1 = t[1];
                p.abmtga_Scaled = t[2];
                p.abmtga1_Scaled = t[3];
                return true;
            }
            catch (Exception e)
            {
                p.a.appendText("NeuralFilter: cannot load the training from " + fileName + ": " + e.Message + "\n");
                return false;
            }
        }
    }
}
