using System;
using System.Windows.Forms;
using Peldador.TransApplet80.MatchingEngineTraining80;

/// <summary>
/// Trains the neural filter from a signature (template) file and a match file; the training is
/// saved, so the next run starts trained.
/// </summary>
static class TrainStep
{
    public static void Run(RichTextBox box, string templateFile, string matchFile)
    {
        MatchingEngineTraining80 training = new MatchingEngineTraining80(box);
        Console.WriteLine("Trained before: " + training.isTrained());
        bool ok = training.train(templateFile, matchFile);
        Console.WriteLine("Train: " + ok + ", isTrained: " + training.isTrained() + ", check: " + training.check());
    }
}
