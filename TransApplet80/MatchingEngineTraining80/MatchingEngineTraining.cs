/*
 * Gives callers that hold a RichTextBox access to neural filter training. It builds a
 * MessageWindow on that box and one MatchingEngineTraingLayer, then forwards almost every call to
 * that layer, to its trainObject data packet or to its quickLoad. The setters for filter ID, mode,
 * size and scale change the layer, and later train calls read the ID and size from it, so settings
 * must be made before training. appendText and setText pass text on to the MessageWindow.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.DataStructureNF80;
using Peldador.TransApplet80.Helper80;
using Peldador.TransApplet80.ImageSignaturList80;
using Peldador.TransApplet80.ImageSignature80;

namespace Peldador.TransApplet80.MatchingEngineTraining80
{
    public class MatchingEngineTraining80:I_MatchingEnginerTraining
    {
        internal RichTextBox display;
        internal MessageWindow msg;

        public int USE = 1;
        public int BYPASS = 0;

        public MatchingEngineTraingLayer abmbln;
        internal Boolean canPrint;
        


        /// <summary>
        /// msg is created before the layer, whose constructor loads the stored training data.
        /// </summary>
        public MatchingEngineTraining80(RichTextBox display1)
        {
            display = display1;
            this.msg = new MessageWindow(display);
            this.abmbln = new MatchingEngineTraingLayer(this);
        }
        public int getNeuralFilter()
        {
            return abmbln.getNeuralFilterID();
        }
        public void setNeuralFilter(int x)
        {
            abmbln.setNeuralFilterID(x);
        }
        public void setNeuralFilterMode(int x)
        {
            abmbln.setNeuralFilterMode(x);
        }
        public int getNeuralFilterMode()
        {
            return abmbln.getNeuralFilterMode();
        }
        public void setNeuralFilterSize(int x)
        {
            abmbln.setNeuralFilterSize(x);
        }
        public int getNeuralFilterSize()
        {
            return abmbln.getNeuralFilterSize();
        }
        public void setNeuralFilterScale(int x)
        {
            abmbln.setNeuralFilterScale(x);
        }
        public int getNeuralFilterScale()
        {
            return abmbln.getNeuralFilterScale();
        }
        //support string input
        public bool train(String templateFile, String matchFile)
        {
            return abmbln.train(templateFile, matchFile);// bool value
        }
        public bool train(String templateFile, String matchFile, int tCode)
        {
            return abmbln.train(templateFile, matchFile, tCode);// bool value
        }
        public bool DeleteTrainAndSave()
        {
            return abmbln.DeleteTrainAndSave();// bool value
        }
        public bool retrain(String templateFile, String matchFile)
        {
            return abmbln.retrain(templateFile, matchFile);//bool value
        }
        public bool reverseTrain(String templateFile, String matchFile)
        {
            return abmbln.reverseTrain(templateFile, matchFile);//bool value  
        }
        public bool MultipleTrain(String folderName)
        {
            return abmbln.MultipleTrain(folderName);//bool value
        }
        public bool isTrained()
        {
            return abmbln.isTrained();
        }
        public int check()
        {
            return abmbln.check();
        }

        /// <summary>
        /// Returns the scaled structures, the ones check tests, not the unscaled ones that
        /// isTrained tests; either may be null.
        /// </summary>
        public DataStructureNF getAbmtga()
        {
            return abmbln.abmtga_Scaled;//scaled Neural Net
        }
        public DataStructureNF getAbmtga1()
        {
            return abmbln.abmtga1_Scaled;
        }

        public Boolean IsWindowsVersion
        {
            get { return msg.IsWindowsVersion; }
            set { this.msg.IsWindowsVersion = value; }
        }

        /// <summary>
        /// A null array is refused and leaves the current one in place. Otherwise the caller's
        /// array itself is stored as advSWArray in the data packet, the same field the pairs step
        /// fills.
        /// </summary>
        public bool setParameterData1(int[][] data1)
        {
            if (data1 == null)
                return false;
            else
                this.abmbln.trainObject.data.advSWArray=data1;
                return true;
        }
        public bool setParameterData2(int[][] data2)
        {
            if (data2 == null)
                return false;
            else
                this.abmbln.trainObject.data.advSWArray_percent = data2;
                return true;
        }

        /// <summary>
        /// Returns the packet's arrays themselves, so changes the caller makes to them change the
        /// training data.
        /// </summary>
        public int[][] getParameterData1()
        {
            return this.abmbln.trainObject.data.advSWArray;
        }
        public int[][] getParameterData2()
        {
            return this.abmbln.trainObject.data.advSWArray_percent;
        }

        public bool setParameterM(int M)
        {
            this.abmbln.trainObject.data.M=M;
            return true;
        }
        /// <summary>
        /// N is stored as N1, which the pairs step uses as the number of pair records;
        /// init_pairs_dataStructure overwrites it from the pairs list.
        /// </summary>
        public bool setParameterN(int N)
        {
            this.abmbln.trainObject.data.N1=N;
            return true;
        }

        /// <summary>
        /// To train your advanced data1 and data2.
        /// </summary>
        /// <param name="iNeurons">Total number of Neurons.</param>
        /// <param name="iNeuralSize">Each Neurons size</param>
        /// <returns>Successful</returns>
        public bool parameterTrain(int iNeurons, int iNeuralSize)
        {
            // The caller's neuron count and size are used as given, not derived from the filter ID
            // as the train methods do.
            return this.abmbln.trainObject.batchRun(iNeurons, iNeuralSize);
        }
        /// <summary>
        /// The flag is set first and then isTrained is returned, so setting true still yields
        /// false, with a message, when abmtga or abmtga1 is null.
        /// </summary>
        public bool setIsTrained(bool trained1)
        {
            this.abmbln.trained = trained1;
            return isTrained();
        }
        public int getNeurons(int iInput)
        {
            return this.abmbln.idToNeurons(iInput);
        }

        /// <summary>
        /// iCode is not used; only the file name goes to quickLoad.
        /// </summary>
        public bool saveNFTraining(string filename, int iCode)
        {
            return abmbln.quickLoad.saveDataStructure(filename);
        }
        
        public bool loadNFTraining(string filename, int iCode)
        {
            // As with saving, iCode is ignored and the file name alone selects what is loaded.
            return abmbln.quickLoad.loadDataStructure(filename);
        }

        internal void appendText(string s)
        {
            msg.appendText(s);
        }
        internal void setText(string s)
        {
            msg.setText(s);
        }
              
    }
    /// <summary>
    /// Covers the core train, status, result and save/load calls; retrain, reverseTrain,
    /// MultipleTrain and the parameter methods exist only on the class.
    /// </summary>
    public interface I_MatchingEnginerTraining
    {
        bool train(string templateFile, string matchFile);
        bool isTrained();
        int check();
        DataStructureNF getAbmtga();
        DataStructureNF getAbmtga1();
        bool saveNFTraining(string filename, int iCode);
        bool loadNFTraining(string filename, int iCode);
    }
    
}
