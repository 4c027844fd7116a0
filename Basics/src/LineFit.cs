/*
 * Fits a polynomial of degree 1, 2 or 3 to paired x and y samples by iterated weighted least
 * squares, and keeps the coefficients for GetY. Each Fit method repeats an outer pass MaxIteration
 * times, and at least once. In each pass, an inner loop adds corrections from Tool.RobustFormula
 * to the coefficient vector until they drop to EPS or LimtIteration passes have run. The residuals
 * then give a weighted error and, on every pass but the last, new diagonal weights from the Huber,
 * IGG or L1 formula chosen by WeightModel. The three methods differ in the number of design
 * columns, the error divisor and which coefficients they set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CSharpAlgorithm.Algorithm;

namespace Basics
{
    public class LineFit
    {
        /// <summary>
        /// Threshold for the coefficient corrections; LimtIteration caps the inner passes within
        /// each outer pass.
        /// </summary>
        public const double EPS = 1e-6;
        public const int LimtIteration = 10;

        /// <summary>
        /// Coefficients of y = a + b·x + c·x² + d·x³; each Fit method overwrites only the ones its
        /// degree uses.
        /// </summary>
        public double a, b, c, d;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LineFit()
        {
            // d is not reset here, but it starts at 0 as a field default.
            a = b = c = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetY(double x)
        {
            // Example: with a = 1, b = 2 and c = d = 0, x = 3 gives 7.
            double y = a + b * x + c * x * x + d * x * x * x;
            return y;
        }


        /// <summary>
        /// Returns the square root of the weighted residual sum divided by n - 4, or 0 when exactly
        /// four points are given. y must have at least x.Length entries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Fit3(double[] x, double[] y, int MaxIteration, int WeightModel)
        {
            double ret = 0;

            int nCount = x.Length;
            // Columns are x³, x², x and 1, so pa holds d, c, b and a in that order.
            double[,] m = new double[nCount, 4];
            double[] m_row = new double[nCount];

            // The weights live on the diagonal of an n-by-n matrix that starts as the identity, so
            // memory grows with n².
            double[,] P = new double[nCount, nCount];
            Matrix P1 = new Matrix(P);	// Weight Matrix

            // 进行归一化化处理
            for (int i = 0; i < nCount; i++)
            {
                P1[i, i] = 1;
            }

            double[] pa = new double[4];
            pa[0] = 0;
            pa[1] = 0;
            pa[2] = 0;
            pa[3] = 0;

            double[] jjj = new double[4];

            // 进行迭代
            Matrix H = new Matrix(), y_row = new Matrix(), Q = new Matrix(), r_row = new Matrix(), IPH = new Matrix(), FF = new Matrix();

            int nCountIter;
            do
            {
                // The inner counter restarts on each outer pass, so every outer pass may run up to
                // LimtIteration inner passes.
                nCountIter = 0;

                do
                {
                    nCountIter++;

                    for (int i = 0; i < nCount; i++)
                    {
                        m[i, 0] = x[i] * x[i] * x[i];
                        m[i, 1] = x[i] * x[i];
                        m[i, 2] = x[i];
                        m[i, 3] = 1;
                        // Residual of the current coefficients; whatever RobustFormula returns
                        // from it is added to pa as a correction.
                        m_row[i] = y[i] - ((m[i, 0] * pa[0]) + (m[i, 1] * pa[1]) + (m[i, 2] * pa[2]) + (m[i, 3] * pa[3]));
                    }

                    H = new Matrix(m);
                    y_row = new Matrix(nCount, 1, m_row);
                    Q = Tool.RobustFormula(H, y_row, P1);

                    jjj = Q.GetData();

                    // The loop condition tests only jjj[0] to jjj[2], so a change in the constant
                    // term alone does not keep the loop running.
                    for (int i = 0; i < 4; i++)
                        pa[i] += jjj[i];

                } while ((Math.Abs(jjj[0]) > EPS || Math.Abs(jjj[1]) > EPS || Math.Abs(jjj[2]) > EPS) && nCountIter < LimtIteration);

                Matrix mm = new Matrix(4, 1, pa);
                // H is the matrix from the last inner pass; its columns are the same on every
                // pass, so it serves for the final residuals against the raw y.
                Matrix rrr = H * mm;

                for (int i = 0; i < nCount; i++)
                {
                    m_row[i] = y[i];
                }

                r_row = new Matrix(nCount, 1, m_row);

                FF = r_row - rrr;

                Matrix tnpa = FF.Transpose() * P1 * FF;
                // Divides by the degrees of freedom, for example 10 points give 10 - 4 = 6; with
                // fewer points than coefficients the divisor is negative and Math.Sqrt would give
                // NaN.
                ret = tnpa.GetElement(0, 0) / (H.Rows - H.Columns);

                // With as many points as coefficients the divisor is 0, so the NaN or Infinity
                // from the line above is replaced by 0.
                if (H.Rows == H.Columns)
                    ret = 0;

                // Each residual is centred by this value from Tool.CalE before it is weighted.
                double small = Tool.CalE(FF.GetData());

                // The weights are skipped on the last outer pass because nothing uses them
                // afterwards, and a WeightModel other than 0, 1 or 2 leaves them unchanged. With
                // MaxIteration 1 or less, one pass runs with the starting weights.
                if (MaxIteration > 1)
                {
                    //进行权重衰减计算
                    for (int i = 0; i < nCount; i++)
                        switch (WeightModel)
                        {
                            case 0:
                                P1[i, i] = Tool.CalP_Huber(ret, FF[i, 0] - small); break;
                            case 1:
                                P1[i, i] = Tool.CalP_IGG(ret, FF[i, 0] - small, 1); break;
                            case 2:
                                P1[i, i] = Tool.CalP_L1(FF[i, 0] - small); break;
                        }
                }

                MaxIteration--;
            } while (MaxIteration > 0);

            // Maps pa back to the order GetY uses.
            d = pa[0];
            c = pa[1];
            b = pa[2];
            a = pa[3];

            return Math.Sqrt(ret);
        }


        /// <summary>
        /// Same procedure as Fit3, with columns x², x and 1 and a divisor of n - 3; all three
        /// corrections are tested for convergence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Fit2(double[] x, double[] y, int MaxIteration, int WeightModel)
        {
            double ret = 0;

            int nCount = x.Length;
            double[,] m = new double[nCount, 3];
            double[] m_row = new double[nCount];

            double[,] P = new double[nCount, nCount];
            Matrix P1 = new Matrix(P);	// Weight Matrix

            // 进行归一化化处理
            for (int i = 0; i < nCount; i++)
            {
                P1[i, i] = 1;
            }

            double[] pa = new double[3];
            pa[0] = 0;
            pa[1] = 0;
            pa[2] = 0;

            double[] jjj = new double[3];

            // 进行迭代
            Matrix H = new Matrix(), y_row = new Matrix(), Q = new Matrix(), r_row = new Matrix(), IPH = new Matrix(), FF = new Matrix();

            int nCountIter;
            do
            {
                nCountIter = 0;

                do
                {
                    nCountIter++;

                    for (int i = 0; i < nCount; i++)
                    {
                        m[i, 0] = x[i] * x[i];
                        m[i, 1] = x[i];
                        m[i, 2] = 1;
                        m_row[i] = y[i] - ((m[i, 0] * pa[0]) + (m[i, 1] * pa[1]) + (m[i, 2] * pa[2]));
                    }

                    H = new Matrix(m);
                    y_row = new Matrix(nCount, 1, m_row);
                    Q = Tool.RobustFormula(H, y_row, P1);

                    jjj = Q.GetData();

                    for (int i = 0; i < 3; i++)
                        pa[i] += jjj[i];

                } while ((Math.Abs(jjj[0]) > EPS || Math.Abs(jjj[1]) > EPS || Math.Abs(jjj[2]) > EPS) && nCountIter < LimtIteration);

                Matrix mm = new Matrix(3, 1, pa);
                Matrix rrr = H * mm;

                for (int i = 0; i < nCount; i++)
                {
                    m_row[i] = y[i];
                }

                r_row = new Matrix(nCount, 1, m_row);

                FF = r_row - rrr;

                Matrix tnpa = FF.Transpose() * P1 * FF;
                // For example, 8 points give 8 - 3 = 5, and exactly 3 points end up as 0 through
                // the check below.
                ret = tnpa.GetElement(0, 0) / (H.Rows - H.Columns);

                if (H.Rows == H.Columns)
                    ret = 0;

                double small = Tool.CalE(FF.GetData());

                if (MaxIteration > 1)
                {
                    //进行权重衰减计算
                    for (int i = 0; i < nCount; i++)
                        switch (WeightModel)
                        {
                            case 0:
                                P1[i, i] = Tool.CalP_Huber(ret, FF[i, 0] - small); break;
                            case 1:
                                P1[i, i] = Tool.CalP_IGG(ret, FF[i, 0] - small, 1); break;
                            case 2:
                                P1[i, i] = Tool.CalP_L1(FF[i, 0] - small); break;
                        }
                }

                MaxIteration--;
            } while (MaxIteration > 0);

            // d is left as it was, so after an earlier Fit3 on this instance GetY still adds that
            // cubic term.
            c = pa[0];
            b = pa[1];
            a = pa[2];

            return Math.Sqrt(ret);
        }



        /// <summary>
        /// Straight-line form of the same procedure, with columns x and 1 and a divisor of n - 2;
        /// both corrections are tested.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Fit1(double[] x, double[] y, int MaxIteration, int WeightModel)
        {
            double ret = 0;

            int nCount = x.Length;
            double[,] m = new double[nCount, 2];
            double[] m_row = new double[nCount];

            double[,] P = new double[nCount, nCount];
            Matrix P1 = new Matrix(P);	// Weight Matrix

            // 进行归一化化处理
            for (int i = 0; i < nCount; i++)
            {
                P1[i, i] = 1;
            }

            double[] pa = new double[2];
            pa[0] = 0;
            pa[1] = 0;

            double[] jjj = new double[2];

            // 进行迭代
            Matrix H = new Matrix(), y_row = new Matrix(), Q = new Matrix(), r_row = new Matrix(), IPH = new Matrix(), FF = new Matrix();

            int nCountIter;
            do
            {
                nCountIter = 0;

                do
                {
                    nCountIter++;

                    for (int i = 0; i < nCount; i++)
                    {
                        m[i, 0] = x[i];
                        m[i, 1] = 1;
                        m_row[i] = y[i] - ((m[i, 0] * pa[0]) + (m[i, 1] * pa[1]));
                    }

                    H = new Matrix(m);
                    y_row = new Matrix(nCount, 1, m_row);
                    Q = Tool.RobustFormula(H, y_row, P1);

                    jjj = Q.GetData();

                    for (int i = 0; i < 2; i++)
                        pa[i] += jjj[i];

                } while ((Math.Abs(jjj[0]) > EPS || Math.Abs(jjj[1]) > EPS) && nCountIter < LimtIteration);

                Matrix mm = new Matrix(2, 1, pa);
                Matrix rrr = H * mm;

                for (int i = 0; i < nCount; i++)
                {
                    m_row[i] = y[i];
                }

                r_row = new Matrix(nCount, 1, m_row);

                FF = r_row - rrr;

                Matrix tnpa = FF.Transpose() * P1 * FF;
                // For example, 5 points give 5 - 2 = 3, while exactly 2 points end up as 0 through
                // the check below.
                ret = tnpa.GetElement(0, 0) / (H.Rows - H.Columns);

                if (H.Rows == H.Columns)
                    ret = 0;

                double small = Tool.CalE(FF.GetData());

                // Weights are updated only when another outer pass follows, as in Fit3.
                if (MaxIteration > 1)
                {
                    //进行权重衰减计算
                    for (int i = 0; i < nCount; i++)
                        switch (WeightModel)
                        {
                            case 0:
                                P1[i, i] = Tool.CalP_Huber(ret, FF[i, 0] - small); break;
                            case 1:
                                P1[i, i] = Tool.CalP_IGG(ret, FF[i, 0] - small, 1); break;
                            case 2:
                                P1[i, i] = Tool.CalP_L1(FF[i, 0] - small); break;
                        }
                }

                MaxIteration--;
            } while (MaxIteration > 0);

            // Only b and a change here; c and d keep their earlier values, and GetY still uses
            // them.
            b = pa[0];
            a = pa[1];

            return Math.Sqrt(ret);
        }
    }
}
