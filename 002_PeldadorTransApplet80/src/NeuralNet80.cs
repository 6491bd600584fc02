using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.NeuralNet80
{
using Helper80=Peldador.TransApplet80.Helper80.Helper80;
using ImageProcessing80=Peldador.TransApplet80.ImageProcessing80.ImageProcessing80;
using NeuralNetInterface80=Peldador.TransApplet80.NeuralNetInterface80.NeuralNetInterface80;

/// <summary>
/// Finds the pattern trained through getInterface() in a source image. The source is cut into
/// cells of cellSize pixels (48 background, 49 darker than the source's mean); the pattern slides
/// over that grid and each position scores the percent of agreeing dark cells (cells dark in both,
/// out of cells dark in either). The best non-overlapping positions at or above the threshold are
/// the areas.
/// </summary>
public class NeuralNet80
    {
    RichTextBox r;
    Helper80 h80;
    NeuralNetInterface80 nnInterface=new NeuralNetInterface80();
    int threshold=50;
    int maxAreas=10;
    int cellSize=8;

    public NeuralNet80(RichTextBox r1)
        {
        r=r1;
        h80=new Helper80(r1);
        }

    public NeuralNetInterface80 getInterface()
        {
        return nnInterface;
        }

    /// <summary>
    /// The lowest score (percent) reported, the most areas reported, the source pixels a trained
    /// cell stands for. 0 leaves a setting as it is (defaults 50, 10, 8).
    /// </summary>
    public void setAdditionalParameter(int threshold1, int maxAreas1, int cellSize1)
        {
        if(threshold1>0)
            {
            threshold=threshold1;
            }
        if(maxAreas1>0)
            {
            maxAreas=maxAreas1;
            }
        if(cellSize1>0)
            {
            cellSize=cellSize1;
            }
        }

    /// <summary>
    /// One entry an area: X, Y, W, H in source pixels and the score, best first. Empty when nothing
    /// is trained, the source is null or the pattern is not found.
    /// </summary>
    public Results_1N getAOI11(Bitmap source)
        {
        Results_1N results=new Results_1N(r);
        int[] key=nnInterface.pattern;
        int kw=nnInterface.patternW;
        int kh=nnInterface.patternH;
        if(key==null || source==null)
            {
            h80.appendText("No trained key or no source!\n");
            return results;
            }
        try
            {
            int gw, gh;
            ImageProcessing80 proc=new ImageProcessing80();
            int[] grid=proc.getThresholdGrid(proc.getBrightness(source), cellSize, out gw, out gh);
            List<int[]> found=new List<int[]>();
            for(int y=0; y+kh<=gh; y++)
                {
                for(int x=0; x+kw<=gw; x++)
                    {
                    int both=0, either=0;
                    for(int j=0; j<kh; j++)
                        {
                        for(int i=0; i<kw; i++)
                            {
                            bool k=key[i+j*kw]!=48;
                            bool s=grid[x+i+(y+j)*gw]!=48;
                            if(k && s) both++;
                            if(k || s) either++;
                            }
                        }
                    int score=100*both/either;
                    if(score>=threshold)
                        {
                        found.Add(new int[] { x, y, score });
                        }
                    }
                }
            List<int[]> kept=new List<int[]>();
            foreach(int[] f in found.OrderByDescending(f => f[2]))
                {
                if(kept.Count>=maxAreas)
                    {
                    break;
                    }
                if(!kept.Any(k => Math.Abs(f[0]-k[0])<kw && Math.Abs(f[1]-k[1])<kh))
                    {
                    kept.Add(f);
                    }
                }
            foreach(int[] f in kept)
                {
                results.addX(""+f[0]*cellSize);
                results.addY(""+f[1]*cellSize);
                results.addW(""+kw*cellSize);
                results.addH(""+kh*cellSize);
                results.addScore(""+f[2]);
                }
            }
        catch(Exception e)
            {
            h80.appendText("Get Areas fails:\n"+e.ToString()+"\n");
            return new Results_1N(r);
            }
        return results;
        }
    }
}
