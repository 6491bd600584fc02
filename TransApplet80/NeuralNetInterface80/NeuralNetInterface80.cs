using System;

namespace Peldador.TransApplet80.NeuralNetInterface80
{
/// <summary>
/// Holds the key pattern the tagging net is trained on: a row-major grid, 48 where a cell is
/// background, anything else where it is dark. NeuralNet80 searches sources for it.
/// </summary>
public class NeuralNetInterface80
    {
    internal int[] pattern=null;
    internal int patternW;
    internal int patternH;

    /// <summary>
    /// entryPoint(1, 1, grid, h, w, 0) trains on the first h*w cells of grid (stride w) and returns
    /// the number of dark cells; -3, and the old pattern dropped, for a grid with no dark cell.
    /// </summary>
    public long entryPoint(int mode, int task, int[] grid, int h, int w, int option)
        {
        pattern=null;
        int[] p=new int[h*w];
        Array.Copy(grid, p, p.Length);
        int dark=0;
        for(int i=0; i<p.Length; i++)
            {
            if(p[i]!=48)
                {
                dark++;
                }
            }
        if(dark==0)
            {
            return -3;
            }
        pattern=p;
        patternW=w;
        patternH=h;
        return dark;
        }
    }
}
