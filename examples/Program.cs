using System;
using System.IO;
using System.Windows.Forms;
using Peldador.TransApplet80.ImageLibrary80;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ImageSignature80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ScoreEngine;

// Signatures of the image files named on the command line; all but the last go into a signature
// library, and each image is scored against it. "train <signature file> <match file>" trains the
// matching engine instead, and "tag <key image> <source image>" finds the key inside the source.
class Program
{
    static void Main(string[] args)
    {
        RichTextBox box = new RichTextBox();
        if (args.Length == 3 && args[0] == "train")
            TrainStep.Run(box, args[1], args[2]);
        else if (args.Length == 3 && args[0] == "tag")
            TagStep.Run(box, args[1], args[2]);
        else
            Signatures(box, args);
        Console.WriteLine("Text box:\n" + box.Text);
    }

    static void Signatures(RichTextBox box, string[] args)
    {
        ImageSignatureFilter filter = new ImageSignatureFilter(box, new ImagePacket80(),
            new ImagePreProcessing80(box), new ImageProcessing80(), new ReductionFilter80());

        ImageSignature80[] sigs = new ImageSignature80[args.Length];
        ImageLibrary lib = new ImageLibrary(box);
        for (int i = 0; i < args.Length; i++)
        {
            sigs[i] = filter.getSignature(args[i], Path.GetFileNameWithoutExtension(args[i]), 0, 0, 0, 0);
            Console.WriteLine("Signature: " + sigs[i].toString());
            if (sigs[i].getStatus() > 0 && i < args.Length - 1)
                lib.getList().InsertAfter(sigs[i]);
        }
        lib.backup("example_library.txt");

        ScoreEngine engine = new ScoreEngine(box);
        engine.loadLibrary("example_library.txt");
        for (int i = 0; i < args.Length; i++)
            if (sigs[i].getStatus() > 0)
                Console.WriteLine("Score of " + args[i] + ": " + engine.getScore(sigs[i]));
    }
}
