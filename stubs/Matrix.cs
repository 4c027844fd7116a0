// Stand-in for the outside library CSharpAlgorithm (class CSharpAlgorithm.Algorithm.Matrix), which is
// not in the repository or on NuGet. Only the members Basics.Tool and Basics.LineFit call; real
// dense-matrix arithmetic, Gauss determinant and Gauss-Jordan inversion in place.
using System;

namespace CSharpAlgorithm.Algorithm
{
    public class Matrix
    {
        private double[,] data;

        public Matrix() : this(1, 1, new double[1])
        {
        }

        /// <summary>
        /// Copies the array.
        /// </summary>
        public Matrix(double[,] value)
        {
            data = (double[,])value.Clone();
        }

        /// <summary>
        /// value holds the elements row by row.
        /// </summary>
        public Matrix(int rows, int cols, double[] value)
        {
            data = new double[rows, cols];
            for (int i = 0; i < rows; i++)
                for (int j = 0; j < cols; j++)
                    data[i, j] = value[i * cols + j];
        }

        public int Rows { get { return data.GetLength(0); } }
        public int Columns { get { return data.GetLength(1); } }

        public double this[int row, int col]
        {
            get { return data[row, col]; }
            set { data[row, col] = value; }
        }

        public double GetElement(int row, int col)
        {
            return data[row, col];
        }

        /// <summary>
        /// The elements row by row.
        /// </summary>
        public double[] GetData()
        {
            double[] result = new double[Rows * Columns];
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Columns; j++)
                    result[i * Columns + j] = data[i, j];
            return result;
        }

        public Matrix Transpose()
        {
            double[,] t = new double[Columns, Rows];
            for (int i = 0; i < Rows; i++)
                for (int j = 0; j < Columns; j++)
                    t[j, i] = data[i, j];
            return new Matrix(t);
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.Columns != b.Rows)
                throw new ArgumentException("Matrix sizes do not match");
            double[,] r = new double[a.Rows, b.Columns];
            for (int i = 0; i < a.Rows; i++)
                for (int k = 0; k < a.Columns; k++)
                {
                    double v = a.data[i, k];
                    if (v == 0) continue;
                    for (int j = 0; j < b.Columns; j++)
                        r[i, j] += v * b.data[k, j];
                }
            return new Matrix(r);
        }

        public static Matrix operator -(Matrix a, Matrix b)
        {
            if (a.Rows != b.Rows || a.Columns != b.Columns)
                throw new ArgumentException("Matrix sizes do not match");
            double[,] r = new double[a.Rows, a.Columns];
            for (int i = 0; i < a.Rows; i++)
                for (int j = 0; j < a.Columns; j++)
                    r[i, j] = a.data[i, j] - b.data[i, j];
            return new Matrix(r);
        }

        /// <summary>
        /// Determinant by Gaussian elimination with partial pivoting; the matrix is not changed.
        /// </summary>
        public double ComputeDetGauss()
        {
            int n = Rows;
            double[,] m = (double[,])data.Clone();
            double det = 1;
            for (int k = 0; k < n; k++)
            {
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(m[i, k]) > Math.Abs(m[p, k])) p = i;
                if (m[p, k] == 0) return 0;
                if (p != k)
                {
                    SwapRows(m, p, k);
                    det = -det;
                }
                det *= m[k, k];
                for (int i = k + 1; i < n; i++)
                {
                    double f = m[i, k] / m[k, k];
                    for (int j = k; j < n; j++)
                        m[i, j] -= f * m[k, j];
                }
            }
            return det;
        }

        /// <summary>
        /// Replaces this square matrix with its inverse (Gauss-Jordan, partial pivoting). Returns
        /// false and leaves the matrix unchanged when it is singular.
        /// </summary>
        public bool InvertGaussJordan()
        {
            int n = Rows;
            double[,] m = (double[,])data.Clone();
            double[,] inv = new double[n, n];
            for (int i = 0; i < n; i++) inv[i, i] = 1;
            for (int k = 0; k < n; k++)
            {
                int p = k;
                for (int i = k + 1; i < n; i++)
                    if (Math.Abs(m[i, k]) > Math.Abs(m[p, k])) p = i;
                if (Math.Abs(m[p, k]) < 1e-300) return false;
                SwapRows(m, p, k);
                SwapRows(inv, p, k);
                double d = m[k, k];
                for (int j = 0; j < n; j++)
                {
                    m[k, j] /= d;
                    inv[k, j] /= d;
                }
                for (int i = 0; i < n; i++)
                {
                    if (i == k) continue;
                    double f = m[i, k];
                    if (f == 0) continue;
                    for (int j = 0; j < n; j++)
                    {
                        m[i, j] -= f * m[k, j];
                        inv[i, j] -= f * inv[k, j];
                    }
                }
            }
            data = inv;
            return true;
        }

        private static void SwapRows(double[,] m, int a, int b)
        {
            if (a == b) return;
            for (int j = 0; j < m.GetLength(1); j++)
            {
                double t = m[a, j];
                m[a, j] = m[b, j];
                m[b, j] = t;
            }
        }
    }
}
