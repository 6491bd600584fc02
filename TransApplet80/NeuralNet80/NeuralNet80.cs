using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Peldador.TransApplet80.Results_1N80;

namespace Peldador.TransApplet80.NeuralNet80
{
using Helper80=Peldador.TransApplet80.Helper80.Helper80;
using ImageProcessing80=Peldador.TransApplet80.ImageProcessing80.ImageProcessing80;
using NeuralNetInterface80=Peldador.TransApplet80.NeuralNetInterface80.NeuralNetInterface80;

/// <summary>
/// Finds the pattern trained through getInterface() in a source image. The pattern is the key's
/// threshold grid halved by 2x2 max pooling, so one cell stands for 2x2 cells of
/// ImageProcessing80.cellSize pixels. Each window of the source that the pattern would cover,
/// every step pixels, gets the key's rule (a cell is dark where it is darker than the window's
/// mean, then halving) and scores the percent of agreeing dark cells: cells dark in both, out of
/// cells dark in either. The best non-overlapping windows at or above the threshold are the areas.
/// </summary>
public class NeuralNet80
    {
    RichTextBox r;
    Helper80 h80;
    NeuralNetInterface80 nnInterface=new NeuralNetInterface80();
    int threshold=80;
    int maxAreas=10;
    int step=1;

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
    /// The lowest score (percent) reported, the most areas reported, the pixels between tried
    /// windows. 0 leaves a setting as it is (defaults 80, 10, 1).
    /// </summary>
    public void setAdditionalParameter(int threshold1, int maxAreas1, int step1)
        {
        if(threshold1>0)
            {
            threshold=threshold1;
            }
        if(maxAreas1>0)
            {
            maxAreas=maxAreas1;
            }
        if(step1>0)
            {
            step=step1;
            }
        }

    /// <summary>
    /// Highest score first; equal scores keep the scan's order (y, then x).
    /// </summary>
    private static int byScore(int[] a, int[] b)
        {
        if(a[2]!=b[2])
            {
            return b[2]-a[2];
            }
        if(a[1]!=b[1])
            {
            return a[1]-b[1];
            }
        return a[0]-b[0];
        }

    /// <summary>
    /// One entry an area: ID (0, 1, ...), X, Y, W, H in source pixels and the score, best first.
    /// Empty when nothing is trained, the source is null or the pattern is not found.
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
            ImageProcessing80 proc=new ImageProcessing80();
            int cell=proc.cellSize;
            int ww=kw*2*cell, wh=kh*2*cell;
            // sums of the brightness above and left of each pixel, so any block's mean is 4 reads
            int[,] brightness=proc.getBrightness(source);
            long[,] sum=new long[source.Width+1, source.Height+1];
            for(int y=0; y<source.Height; y++)
                {
                for(int x=0; x<source.Width; x++)
                    {
                    sum[x+1, y+1]=brightness[x, y]+sum[x, y+1]+sum[x+1, y]-sum[x, y];
                    }
                }
            List<int[]> found=new List<int[]>();
            for(int y=0; y+wh<=source.Height; y+=step)
                {
                for(int x=0; x+ww<=source.Width; x+=step)
                    {
                    long mean=block(sum, x, y, ww, wh)/(ww*wh);
                    int both=0, either=0;
                    for(int j=0; j<kh; j++)
                        {
                        for(int i=0; i<kw; i++)
                            {
                            bool k=key[i+j*kw]!=48;
                            bool s=false;
                            for(int c=0; c<4; c++)
                                {
                                int cx=x+(2*i+c%2)*cell, cy=y+(2*j+c/2)*cell;
                                s=s || block(sum, cx, cy, cell, cell)/(cell*cell)<mean;
                                }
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
            found.Sort(byScore);
            foreach(int[] f in found)
                {
                if(kept.Count>=maxAreas)
                    {
                    break;
                    }
                bool apart=true;
                foreach(int[] k in kept)
                    {
                    if(Math.Abs(f[0]-k[0])<ww && Math.Abs(f[1]-k[1])<wh)
                        {
                        apart=false;
                        }
                    }
                if(apart)
                    {
                    kept.Add(f);
                    }
                }
            foreach(int[] f in kept)
                {
                results.addImageID(""+results.getN());
                results.addX(""+f[0]);
                results.addY(""+f[1]);
                results.addW(""+ww);
                results.addH(""+wh);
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

    static long block(long[,] sum, int x, int y, int w, int h)
        {
        return sum[x+w, y+h]-sum[x, y+h]-sum[x+w, y]+sum[x, y];
        }
    }
}
