/*
 * Holds a dense real matrix in a two-dimensional array and provides multiplication, subtraction
 * and inversion. Each of these returns a new matrix and leaves its operands as they were.
 * Mismatched operand sizes throw ArgumentException. A non-square or singular matrix passed to
 * inversion throws InvalidOperationException.
 */
using System;

namespace Algorithm
{
    /// <summary>
    /// 实数矩阵
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Rows are the first array dimension and columns the second; the size is fixed once
        /// constructed.
        /// </summary>
        private double[,] elements;

        /// <summary>
        /// The parameterless constructor gives a 1×1 zero matrix.
        /// </summary>
        public Matrix() : this(1, 1)
        {
        }

        public Matrix(int rows, int cols)
        {
            elements = new double[rows, cols];
        }

        public int Rows
        {
            get
            {
                return elements.GetLength(0);
            }
        }

        public int Cols
        {
            get
            {
                return elements.GetLength(1);
            }
        }

        public double this[int row, int col]
        {
            get
            {
                return elements[row, col];
            }
            set
            {
                elements[row, col] = value;
            }
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.Cols != b.Rows)
            {
                throw new ArgumentException("Matrix size mismatch.");
            }
            // The new matrix starts at zero, so each entry can be summed in place; a 2×3 times 3×4
            // product gives a 2×4 result, each entry a sum of 3 products.
            Matrix m = new Matrix(a.Rows, b.Cols);
            for (int i = 0; i < a.Rows; i++)
            {
                for (int j = 0; j < b.Cols; j++)
                {
                    for (int k = 0; k < a.Cols; k++)
                    {
                        m[i, j] += a[i, k] * b[k, j];
                    }
                }
            }
            return m;
        }

        public static Matrix operator -(Matrix a, Matrix b)
        {
            if (a.Rows != b.Rows || a.Cols != b.Cols)
            {
                throw new ArgumentException("Matrix size mismatch.");
            }
            Matrix m = new Matrix(a.Rows, a.Cols);
            for (int i = 0; i < a.Rows; i++)
            {
                for (int j = 0; j < a.Cols; j++)
                {
                    m[i, j] = a[i, j] - b[i, j];
                }
            }
            return m;
        }

        /// <summary>
        /// 列主元高斯-约当法求逆，返回新矩阵，本矩阵不变；奇异时抛出异常
        /// </summary>
        public Matrix InvertGaussJordan()
        {
            int n = Rows;
            if (n != Cols)
            {
                throw new InvalidOperationException("Matrix is not square.");
            }
            double[,] a = new double[n, 2 * n];
            // scale, the largest absolute element, makes the singularity test relative to the
            // matrix's magnitude; an all-zero matrix leaves scale at 0 and fails at the first
            // column.
            double scale = 0;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    a[i, j] = this[i, j];
                    scale = Math.Max(scale, Math.Abs(this[i, j]));
                }
                a[i, n + i] = 1;
            }
            for (int c = 0; c < n; c++)
            {
                // Partial pivoting: the row at or below c with the largest absolute entry in
                // column c is chosen, which limits the growth of rounding error.
                int p = c;
                for (int r = c + 1; r < n; r++)
                {
                    if (Math.Abs(a[r, c]) > Math.Abs(a[p, c]))
                    {
                        p = r;
                    }
                }
                // A pivot no larger than 1e-14 times scale counts as zero; with scale 1000, any
                // pivot of 1e-11 or less rejects the matrix.
                if (Math.Abs(a[p, c]) <= scale * 1e-14)
                {
                    throw new InvalidOperationException("Matrix singular.");
                }
                for (int j = 0; j < 2 * n; j++)
                {
                    double t = a[c, j];
                    a[c, j] = a[p, j];
                    a[p, j] = t;
                }
                // Dividing the whole pivot row by d makes a[c, c] equal 1 before it is used to
                // eliminate the other rows.
                double d = a[c, c];
                for (int j = 0; j < 2 * n; j++)
                {
                    a[c, j] /= d;
                }
                // Column c is cleared in every other row, above as well as below the pivot, which
                // is the Gauss-Jordan step; rows already zero there are skipped because
                // subtracting 0 times the pivot row changes nothing.
                for (int r = 0; r < n; r++)
                {
                    if (r == c || a[r, c] == 0)
                    {
                        continue;
                    }
                    double f = a[r, c];
                    for (int j = 0; j < 2 * n; j++)
                    {
                        a[r, j] -= f * a[c, j];
                    }
                }
            }
            // For [[2,0],[0,4]] the right half ends as [[0.5,0],[0,0.25]], which is copied out
            // here.
            Matrix m = new Matrix(n, n);
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    m[i, j] = a[i, n + j];
                }
            }
            return m;
        }
    }
}
