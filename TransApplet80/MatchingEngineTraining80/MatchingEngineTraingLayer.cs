/*
 * Turns the filter settings into training calls. Each training entry point converts the current
 * filter ID into a neuron count with idToNeurons, reads iNeuralFilterSize as the neuron size, and
 * passes both, with the file names, to trainObject. An exception from trainObject is caught, its
 * text is written through a.appendText, and the shared trained flag is cleared; otherwise trained
 * takes the returned result. The train, retrain and MultipleTrain paths add a failure line when
 * the result is false, while reverseTrain and the training methods only return it. Construction
 * builds trainObject and quickLoad on this layer and loads the stored data structure before
 * marking the layer trained.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.DataStructureNF80;
using Peldador.TransApplet80.MatchingEngineTraining80.TrainingObject;
using System.Runtime.Serialization.Formatters.Binary;



namespace Peldador.TransApplet80.MatchingEngineTraining80
{
    public class MatchingEngineTraingLayer : MatchingEngineTraingLayerData
    {
        internal MatchingEngineTrainingObject  trainObject;
        internal QuickLoad quickLoad;

        /// <summary>
        /// Both helpers receive this layer, so they are built before loadDataStructure runs.
        /// trained is then set true without looking at any result of the load, but isTrained still
        /// reports false when abmtga or abmtga1 is null.
        /// </summary>
        public MatchingEngineTraingLayer(MatchingEngineTraining80 a1) : base(a1)
        {
            trainObject = new MatchingEngineTrainingObject(this);
            quickLoad = new QuickLoad(this);
            
            quickLoad.loadDataStructure();
            trained = true;
        }

        /// <summary>
        /// Both unscaled structures must exist before the flag is consulted; a missing one logs a
        /// retraining request and returns false even when trained is true.
        /// </summary>
        internal Boolean isTrained()
        {
            if (abmtga == null)
            {
                this.a.appendText("Your setting requires Neural Filter training (Again)! \n");
                return false;
            }
            if (abmtga1 == null)
            {
                this.a.appendText("Your setting requires Neural Filter training (Again)! \n");
                return false;
            }
            return trained;
        }
        /// <summary>
        /// Unlike isTrained, this tests the scaled structures and tells which is missing: -1 when
        /// abmtga_Scaled is null (tested first), -2 when only abmtga1_Scaled is null, and 0 when
        /// both exist.
        /// </summary>
        internal int check()
        {
            if (this.abmtga_Scaled == null)
                return -1;
            if (this.abmtga1_Scaled == null)
                return -2;
            return 0;
        }
        /// <summary>
        /// Adds a failure line on top of training; when trainObject throws, the output gets both
        /// the exception text and this line.
        /// </summary>
        internal Boolean train(String templateFile, String matchFile)
        {
            Boolean b = training(templateFile, matchFile);
            if (!b)
            {
                this.a.appendText("NeuralFilter: NeuralFilter Training Fail!\n");
                return false;
            }
            return true;
        }
        internal Boolean train(String templateFile, String matchFile,int tCode)
        {
            bool b = training(templateFile, matchFile,tCode);  // tCode controls whether or not the trained files are saved.
            if (!b)
            {
                this.a.appendText("NeuralFilter: NeuralFilter Training Fail!\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same flow as training, but multipleTrain works on a folder and the failure line is added
        /// here.
        /// </summary>
        public Boolean MultipleTrain(String folderName)
        {
            Boolean b=true;
            int Neurons=idToNeurons(this.getNeuralFilterID());
            int NeuralSize=this.iNeuralFilterSize;
            try
            {
                b = trainObject.multipleTrain(folderName,Neurons,NeuralSize);
            }
            catch (Exception e)
            {
                this.a.appendText(e.ToString() + "\n");
                trained = false;
                return false;
            }
            trained = b;
            if (!b)
            {
                this.a.appendText("NeuralFilter: NeuralFilter Training Fail!\n");
                return false;
            }
            return true;
        }
        internal Boolean retrain(String templateFile, String matchFile)
        {
            Boolean b = retraining(templateFile, matchFile);
            if (!b)
            {
                this.a.appendText("NeuralFilter: NeuralFilter Training Fail!\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses trained files instead of Neural Training files. 
        /// </summary>
        /// <param name="templateFile"></param>
        /// <param name="matchFile"></param>
        /// <returns></returns>
        public Boolean reverseTrain(String templateFile, String matchFile)
        {
            // Unlike train and retrain, a false result from trainObject is returned with no
            // failure message.
            Boolean b = true;
            int Neurons = idToNeurons(this.getNeuralFilterID());
            int NeuralSize = this.iNeuralFilterSize;
            try
            {
                b = trainObject.reverseTrain(templateFile, matchFile,Neurons,NeuralSize);//reverse to train
            }
            catch (Exception e)
            {
                this.a.appendText(e.ToString() + "\n");
                trained = false;
                return false;
            }
            trained = b;
            return b;
        }
        /// <summary>
        /// Exceptions from trainObject are not caught here, and the trained flag is left as it was.
        /// </summary>
        public Boolean DeleteTrainAndSave()
        {
            Boolean b;
            b = trainObject.DeleteTrainAndSave();
            if (!b)
            {
                this.a.appendText("NeuralFilter: Delete Training & Save Fail!\n");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Lower IDs give more neurons: 1 gives 200, 2 gives 100, 3 gives 50, 4 gives 25 and 5
        /// gives 10. Both 0 and any other value, such as -1 or 6, give 50.
        /// </summary>
        public int idToNeurons(int iInput)
        {
            if (iInput == 0)
                return 50;//Custom
            if (iInput == 1)
                return 200;//Low
            if (iInput == 2)
                return 100;//Medium
            if (iInput == 3)
                return 50;//High
            if (iInput == 4)
                return 25;//Super High
            if (iInput == 5)
                return 10;
            return 50;//Default
        }
        /// <summary>
        /// Backs train: the catch turns any exception into a false result with trained cleared, so
        /// callers only ever see a Boolean.
        /// </summary>
        public Boolean training(String templateFile, String matchFile)
        {
		
            Boolean b = true;
            int Neurons=idToNeurons(this.getNeuralFilterID());
            int NeuralSize=this.iNeuralFilterSize;
            try
            {
                b = trainObject.train(templateFile, matchFile,Neurons,NeuralSize);
            }
            catch (Exception e)
            {
                this.a.appendText(e.ToString() + "\n");
                trained = false;
                return false;
            }
            trained = b;
            
            return b;
        }
        /// <summary>
        /// Same as training, except that tCode is passed on to train_WithOrWithoutSaving.
        /// </summary>
        public Boolean training(String templateFile, String matchFile, int tCode)
        {
            Boolean b = true;
            int Neurons = idToNeurons(this.getNeuralFilterID());
            int NeuralSize = this.iNeuralFilterSize;
            try
            {
                b = trainObject.train_WithOrWithoutSaving(templateFile, matchFile, Neurons, NeuralSize, tCode); // tCode controls whether the trained data is saved or not.
            }
            catch (Exception e)
            {
                this.a.appendText(e.ToString() + "\n");
                trained = false;
                return false;
            }
            trained = b;
            return b;
        }
        /// <summary>
        /// Backs retrain through trainObject.retrain, using the same neuron count and size rule.
        /// </summary>
        public Boolean retraining(String templateFile, String matchFile)
        {
            Boolean b = true;
            int Neurons=idToNeurons(this.getNeuralFilterID());
            int NeuralSize=this.iNeuralFilterSize;
            try
            {
                b = trainObject.retrain(templateFile, matchFile,Neurons,NeuralSize);
            }
            catch (Exception e)
            {
                this.a.appendText(e.ToString() + "\n");
                trained = false;
                return false;
            }
            trained = b;
            return b;
        }        
		
    } //end of MatchingEngineTraingLayer class
} //end of namespace MatchingEngineTraining80
