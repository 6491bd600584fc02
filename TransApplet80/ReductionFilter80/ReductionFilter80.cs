namespace Peldador.TransApplet80.ReductionFilter80
{
    /// <summary>
    /// Reduces the brightness of an image to the attributes of its signature.
    /// </summary>
    public class ReductionFilter80
    {
        /// <summary>
        /// a0, the mean of the whole image, then the mean of each cell of a grid x grid split,
        /// row-major, then the width and height.
        /// </summary>
        internal int[] reduce(int[,] brightness, int grid)
        {
            int w = brightness.GetLength(0), h = brightness.GetLength(1);
            int[] a = new int[grid * grid + 3];
            a[0] = mean(brightness, 0, 0, w, h);
            for (int j = 0; j < grid; j++)
                for (int i = 0; i < grid; i++)
                {
                    int x0 = i * w / grid, y0 = j * h / grid;
                    a[1 + i + j * grid] = mean(brightness, x0, y0, (i + 1) * w / grid - x0, (j + 1) * h / grid - y0);
                }
            a[grid * grid + 1] = w;
            a[grid * grid + 2] = h;
            return a;
        }

        internal static int mean(int[,] brightness, int x0, int y0, int w, int h)
        {
            if (w <= 0 || h <= 0)
                return brightness[System.Math.Min(x0, brightness.GetLength(0) - 1), System.Math.Min(y0, brightness.GetLength(1) - 1)];
            long sum = 0;
            for (int y = y0; y < y0 + h; y++)
                for (int x = x0; x < x0 + w; x++)
                    sum += brightness[x, y];
            return (int)(sum / ((long)w * h));
        }
    }
}
