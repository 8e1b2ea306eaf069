/*
 * Reads a Surfer ASCII grid of geoid heights and bilinearly interpolates the value at a latitude
 * and longitude given in radians. The file is split into tokens and parsed once, and the result is
 * kept in two static fields. Later calls for the same resolved path reuse those numbers, and a
 * call with a different path replaces them. The grid values are then addressed directly by index
 * inside that parsed array.
 */
using System;
using System.Globalization;
using System.IO;

namespace QUADATIA.CoordLib
{
    /// <summary>
    /// 大地水准面格网：读取Surfer ASCII格网(GRD，DSAA)并双线性内插高程异常
    /// </summary>
    public static class Grid
    {
        private static string s_File = null;
        private static double[] s_Values;

        /// <summary>
        /// B、L为弧度；格网外返回NaN。Model 4(GRD)之外的格式(ZGF、GGF、BIN)不支持，抛出异常
        /// </summary>
        public static double GridFixHeight(QUADATIAHFixGrid grid, double B, double L)
        {
            if (grid.Model != 4)
            {
                throw new NotSupportedException("Unsupported geoid grid format: " + grid.FilePath);
            }
            string file = DatumReader.FixPath(grid.FilePath);
            if (s_File != file)
            {
                // Splitting on spaces, tabs and line ends means only the order of tokens matters,
                // not how they are laid out on lines.
                string[] tokens = File.ReadAllText(file).Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length < 9 || tokens[0] != "DSAA")
                {
                    throw new FormatException("Not a Surfer ASCII grid: " + file);
                }
                // The "DSAA" tag is dropped, so index 0 is nx, 1 is ny, 2 to 5 are the x and y
                // ranges, 6 and 7 the z range, and grid values start at 8.
                s_Values = new double[tokens.Length - 1];
                for (int i = 1; i < tokens.Length; i++)
                {
                    s_Values[i - 1] = double.Parse(tokens[i], CultureInfo.InvariantCulture);
                }
                s_File = file;
            }
            // nx ny xlo xhi ylo yhi zlo zhi，然后由南向北逐行
            double[] v = s_Values;
            int nx = (int)v[0], ny = (int)v[1];
            if (v.Length < 8 + nx * ny)
            {
                throw new FormatException("Grid has too few values: " + file);
            }
            // Longitude maps to a column position: with xlo 110, xhi 120 and nx 11, L = 114.5°
            // gives gx = 4.5 / 10 · 10 = 4.5, between columns 4 and 5.
            double gx = (L * 180 / Math.PI - v[2]) / (v[3] - v[2]) * (nx - 1);
            double gy = (B * 180 / Math.PI - v[4]) / (v[5] - v[4]) * (ny - 1);
            // The 1e-9 tolerance lets points lying on the grid edge through despite rounding; they
            // are clamped into range just below.
            if (gx < -1e-9 || gy < -1e-9 || gx > nx - 1 + 1e-9 || gy > ny - 1 + 1e-9)
            {
                return double.NaN;
            }
            gx = Math.Min(Math.Max(gx, 0), nx - 1);
            gy = Math.Min(Math.Max(gy, 0), ny - 1);
            // Capping at nx-2 and ny-2 keeps the right and upper neighbours inside the grid, so a
            // point on the east or north edge uses the last cell with u or w equal to 1.
            int i0 = Math.Min((int)gx, nx - 2), j0 = Math.Min((int)gy, ny - 2);
            double u = gx - i0, w = gy - j0;
            // Rows run south to north, so k is the south-west corner, k+1 its east neighbour and
            // k+nx the node one row north.
            int k = 8 + j0 * nx + i0;
            return (1 - u) * (1 - w) * v[k] + u * (1 - w) * v[k + 1] + (1 - u) * w * v[k + nx] + u * w * v[k + nx + 1];
        }
    }
}
