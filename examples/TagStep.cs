/*
 * Finds the key image inside the source image and prints each matching area's position, size and
 * score. The signature filter and the tagging object share one ImagePacket80.
 */
using System;
using System.Windows.Forms;
using Peldador.TransApplet80.ImagePacket80;
using Peldador.TransApplet80.ImagePreProcessing80;
using Peldador.TransApplet80.ImageProcessing80;
using Peldador.TransApplet80.ReductionFilter80;
using Peldador.TransApplet80.ImageSignatureFilter80;
using Peldador.TransApplet80.NeuralNet80;
using Peldador.TransApplet80.Results_1N80;
using Peldador.TransApplet80.ImageTagging.ImageTaggingArea;

/// <summary>Tagging: finds the key image inside the source image and prints each area.</summary>
static class TagStep
    {
    public static void Run(RichTextBox box, string keyFile, string sourceFile)
        {
        ImagePacket80 packet=new ImagePacket80();
        ImageSignatureFilter filter=new ImageSignatureFilter(box, packet,
            new ImagePreProcessing80(box), new ImageProcessing80(), new ReductionFilter80());
        // The packet passed here is the same one the filter was built with.
        ImageTaggingArea tagging=new ImageTaggingArea(box, packet, filter, new NeuralNet80(box));
        tagging.setKeyImage(keyFile);
        tagging.setSourceImage(sourceFile);
        Results_1N areas=tagging.getAreas();
        // When N is 0, the loop below runs no times, so "no area" is the only line printed.
        if(areas.getN()==0)
            {
            Console.WriteLine("no area");
            }
        for(int i=0; i<areas.getN(); i++)
            {
            Console.WriteLine("area X "+areas.getX()[i]+" Y "+areas.getY()[i]+" W "+areas.getW()[i]
                +" H "+areas.getH()[i]+" score "+areas.getScore()[i]);
            }
        }
    }
