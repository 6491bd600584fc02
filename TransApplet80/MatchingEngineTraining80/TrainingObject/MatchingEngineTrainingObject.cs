/*
 * Reads a signature file and a match file, pairs them through Step2_Pairs, then builds new tables
 * or widens existing ones on the layer through Step3_Train, and saves them through the layer's
 * QuickLoad. Both steps are built on the same Step0_DataPacket. pairs() fills that packet and the
 * Step3 calls read it, so pairs() has to run before build, addToTables or the reverse steps. The
 * four tables belong to the layer, so building, clearing or saving them changes state that other
 * code holding the layer also sees. Each public entry writes a message and returns false on
 * failure.
 */
using System;
using System.IO;
using Peldador.TransApplet80.DataStructureNF80;

namespace Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject
{
    /// <summary>
    /// Runs the training steps: reads the template (signature) file and the match file, pairs them
    /// (Step2), builds or changes the layer's four bound tables (Step3) and saves them (QuickLoad).
    /// </summary>
    class MatchingEngineTrainingObject
    {
        /// <summary>
        /// The one packet shared with step2 and step3, so whatever pairs() reads is exactly what
        /// the next Step3 call works from.
        /// </summary>
        internal Step0_DataPacket data;
        private MatchingEngineTraingLayer p;
        private Step2_Pairs step2;
        private Step3_Train step3;

        public MatchingEngineTrainingObject(MatchingEngineTraingLayer p1)
        {
            p = p1;
            data = new Step0_DataPacket(p.a.msg, p);
            // The readers are set before step2 and step3 are created, and pairs() calls them again
            // on every run.
            data.readSignatures = new Peldador.TransApplet80.SignatureFile.SignatureFile();
            data.readPairs = new Peldador.TransApplet80.MatchingFile.MatchingFile();
            step2 = new Step2_Pairs(data);
            step3 = new Step3_Train(data);
        }

        internal bool train(string templateFile, string matchFile, int neurons, int size)
        {
            // Always saves, because tCode is 1.
            return train_WithOrWithoutSaving(templateFile, matchFile, neurons, size, 1);
        }

        /// <summary>
        /// Trains new tables; saves them only when tCode is 1.
        /// </summary>
        internal bool train_WithOrWithoutSaving(string templateFile, string matchFile, int neurons, int size, int tCode)
        {
            // If this fails, no table has been touched yet, so any earlier training stays as it
            // was.
            if (!pairs(templateFile, matchFile, neurons, size))
                return false;
            // Replaces all four tables, which discards any earlier training.
            build(neurons);
            // Any other tCode, for example 0, keeps the new tables in memory only until some later
            // save.
            if (tCode == 1)
                p.quickLoad.saveDataStructure();
            return true;
        }

        /// <summary>
        /// Widens the existing tables with the new pairs; with no tables yet, trains new ones.
        /// </summary>
        internal bool retrain(string templateFile, string matchFile, int neurons, int size)
        {
            if (!pairs(templateFile, matchFile, neurons, size))
                return false;
            // Falls back to build when any of the four tables is missing.
            addToTables(neurons);
            p.quickLoad.saveDataStructure();
            return true;
        }

        internal bool reverseTrain(string templateFile, string matchFile, int neurons, int size)
        {
            // Checked before the files are read, so a filter with no tables reads nothing.
            if (!hasTables())
            {
                data.msg.appendText("NeuralFilter: reverse training needs a trained filter\n");
                return false;
            }
            if (!pairs(templateFile, matchFile, neurons, size))
                return false;
            // Changes the existing tables in place and never rebuilds them.
            step3.get_gap_array_reverse();
            step3.get_gap_array_Scaled_reverse();
            p.quickLoad.saveDataStructure();
            return true;
        }

        /// <summary>
        /// Trains on every pair NAME_template.txt (signature file) and NAME_match.txt (match file) in
        /// the folder, in name order: the first pair trains, the others retrain.
        /// </summary>
        internal bool multipleTrain(string folderName, int neurons, int size)
        {
            // A missing folder gives an empty list, which ends in the n == 0 message below.
            string[] matchFiles = Directory.Exists(folderName) ? Directory.GetFiles(folderName, "*_match.txt") : new string[0];
            // Ordinal order does not depend on culture or on the order the directory lists files,
            // so the same pair builds every time. For example, "A_match.txt" comes before
            // "a_match.txt".
            Array.Sort(matchFiles, StringComparer.Ordinal);
            int n = 0;
            foreach (string matchFile in matchFiles)
            {
                // For example, "dir/cat_match.txt" becomes "dir/cat_template.txt".
                string templateFile = matchFile.Substring(0, matchFile.Length - "_match.txt".Length) + "_template.txt";
                // A match file with no template file is skipped and is not counted.
                if (!File.Exists(templateFile))
                    continue;
                // A failure after the first pair returns without saving, so the tables built from
                // earlier pairs are left in memory only.
                if (!pairs(templateFile, matchFile, neurons, size))
                    return false;
                // n counts only the pairs that paired successfully, and the post-increment means
                // the first of them builds.
                if (n++ == 0)
                    build(neurons);
                else
                    addToTables(neurons);
            }
            if (n == 0)
            {
                data.msg.appendText("NeuralFilter: no NAME_template.txt and NAME_match.txt pair in " + folderName + "\n");
                return false;
            }
            p.quickLoad.saveDataStructure();
            return true;
        }

        /// <summary>
        /// After this, hasTables() is false, so reverseTrain refuses to run until the filter is
        /// trained again.
        /// </summary>
        internal bool DeleteTrainAndSave()
        {
            p.abmtga = null;
            p.abmtga1 = null;
            p.abmtga_Scaled = null;
            p.abmtga1_Scaled = null;
            // The saved file then holds four null entries.
            return p.quickLoad.saveDataStructure();
        }

        /// <summary>
        /// Builds the tables from the difference arrays and M set by the caller (setParameterData1,
        /// setParameterData2, setParameterM), and saves them.
        /// </summary>
        internal bool batchRun(int neurons, int size)
        {
            // Set here because this path never calls pairs(), which otherwise copies it.
            data.canPrint = p.a.canPrint;
            // These values come from the caller and not from the files, so they are checked before
            // anything is built.
            if (data.advSWArray == null || data.advSWArray_percent == null || data.M < 3)
            {
                data.msg.appendText("NeuralFilter: parameter training needs data1, data2 and M (3 or more)\n");
                return false;
            }
            try
            {
                build(neurons);
            }
            catch (Exception e)
            {
                data.msg.appendText("NeuralFilter: parameter training fails: " + e.Message + "\n");
                return false;
            }
            p.quickLoad.saveDataStructure();
            return true;
        }

        private bool pairs(string templateFile, string matchFile, int neurons, int size)
        {
            data.canPrint = p.a.canPrint;
            try
            {
                // Both reads share one try, so a missing or malformed file of either kind is
                // reported and returns false.
                data.signatures = data.readSignatures.read(templateFile);
                data.pairs = data.readPairs.read(matchFile);
            }
            catch (Exception e)
            {
                data.msg.appendText("NeuralFilter: cannot read the training files: " + e.Message + "\n");
                return false;
            }
            // These three calls must stay in this order on the freshly read packet.
            step2.init_pairs_dataStructure();
            step2.init_pairs_dataStructure2(neurons, size);
            step2.startTraining();
            // An iAdvArray of zero is taken to mean that no pair in the match file was found among
            // the signatures.
            if (data.iAdvArray == 0)
            {
                data.msg.appendText("NeuralFilter: no pair of " + matchFile + " is in " + templateFile + "\n");
                return false;
            }
            return true;
        }

        private bool hasTables()
        {
            // All four tables must exist, and partial sets count as untrained.
            return p.abmtga != null && p.abmtga1 != null && p.abmtga_Scaled != null && p.abmtga1_Scaled != null;
        }

        private void build(int neurons)
        {
            // Every table is sized by data.M and neurons, with M coming from the last pairing or
            // from setParameterM.
            p.abmtga = new DataStructureNF(data.M, neurons, data.msg);
            p.abmtga1 = new DataStructureNF(data.M, neurons, data.msg);
            p.abmtga_Scaled = new DataStructureNF(data.M, neurons, data.msg);
            p.abmtga1_Scaled = new DataStructureNF(data.M, neurons, data.msg);
            step3.get_gap_array();
            step3.get_gap_array_Scaled();
        }

        /// <summary>
        /// Widens the existing tables, or builds them when any of the four is missing.
        /// </summary>
        private void addToTables(int neurons)
        {
            if (!hasTables())
            {
                build(neurons);
                return;
            }
            step3.get_gap_array_retrain();
            step3.get_gap_array_Scaled_retrain();
        }
    }
}
