using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Peldador.TransApplet80.ImageProcessing80
{
    /// <summary>
    /// Brightness of the pixels, and the threshold grid of an image.
    /// </summary>
    public class ImageProcessing80
    {
        /// <summary>
        /// Pixels a side of a threshold grid cell.
        /// </summary>
        internal int cellSize = 4;

        /// <summary>
        /// Brightness of each pixel, [x, y], from 0 (black) to 1000 (white).
        /// </summary>
        internal int[,] getBrightness(Bitmap b)
        {
            int w = b.Width, h = b.Height;
            BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] px = new int[d.Stride / 4 * h];
            Marshal.Copy(d.Scan0, px, 0, px.Length);
            b.UnlockBits(d);
            int[,] r = new int[w, h];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int p = px[x + y * d.Stride / 4];
                    r[x, y] = (((p >> 16) & 255) * 299 + ((p >> 8) & 255) * 587 + (p & 255) * 114) / 255;
                }
            return r;
        }

        /// <summary>
        /// The image in cells of cell x cell pixels: 49 where a cell is darker than the image's
        /// mean, 48 elsewhere.
        /// </summary>
        internal int[] getThresholdGrid(int[,] brightness, int cell, out int gw, out int gh)
        {
            int w = brightness.GetLength(0), h = brightness.GetLength(1);
            gw = w / cell;
            gh = h / cell;
            int mean = ReductionFilter80.ReductionFilter80.mean(brightness, 0, 0, w, h);
            int[] grid = new int[gw * gh];
            for (int j = 0; j < gh; j++)
                for (int i = 0; i < gw; i++)
                    grid[i + j * gw] = ReductionFilter80.ReductionFilter80.mean(brightness, i * cell, j * cell, cell, cell) < mean ? 49 : 48;
            return grid;
        }
    }
}
