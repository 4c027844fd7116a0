/*
 * Performs one sifting step of empirical mode decomposition on a sampled series. imf repeatedly
 * calls findpeak to collect local maxima and minima, fits a cubic spline through each set with
 * spline, and subtracts the mean of the two envelopes from h in place. It stops once the summed
 * squared relative change falls to 0.1 or below. findpeak writes Max_size and Min_size, which imf
 * then passes to spline as segment counts, so findpeak must run before each pair of spline calls;
 * the coe array is scratch space that both spline calls reuse.
 */
using System;
namespace Basics
{
    public class EMD
    {
        /// <summary>
        /// Per interior knot of the spline system: lamda and u are weights that sum to 1, and c is
        /// the right-hand side.
        /// </summary>
        public struct coefficient
        {
            public double lamda;
            public double u;
            public double c;
        }

        /// <summary>
        /// Set by findpeak to the index of the last stored peak or trough point, which equals the
        /// number of spline segments.
        /// </summary>
        public int Max_size = 0;
        public int Min_size = 0;

        /// <summary>
        /// h is sifted in place and also returned; x1..y2 receive the extrema lists and must hold
        /// at least the number of extrema plus two entries.
        /// </summary>
        public double[] imf(double[] x, ref double[] h, ref double[] x1, ref double[] y1, ref double[] x2, ref double[] y2)
        {
            int arrLen = x.Length;

            int i = 0;
            double std;


            double[] u1 = new double[arrLen];
            double[] u2 = new double[arrLen];
            double[] u = new double[arrLen];

            coefficient[] coe = new coefficient[arrLen / 2];

            for (i = 0; i < arrLen; i++)
            {
                // u2 keeps the unsifted input so that the residual can be formed after the loop.
                u2[i] = h[i];
            }

            std = 1.0;
            // Seeding std at 1.0 guarantees at least one sifting pass.
            while (std > 0.1)
            {
                findpeak(x, h, ref x1, ref y1, ref x2, ref y2, arrLen);

                double[] temp1 = spline(coe, x1, y1, this.Max_size, arrLen);
                double[] temp2 = spline(coe, x2, y2, this.Min_size, arrLen);
                for (i = 0; i < arrLen; i++)
                {
                    u[i] = (temp1[i] + temp2[i]) / 2;
                }


                for (i = 0; i < arrLen; i++)
                {
                    u1[i] = h[i];
                    h[i] = h[i] - u[i];
                }
                std = 0.0;
                for (i = 0; i < arrLen; i++)
                {
                    // Each term is the squared change of a point divided by its new value squared.
                    std += Math.Pow(u1[i] - h[i], 2) / Math.Pow(h[i], 2);
                }
            }
            
            for (i = 0; i < arrLen; i++)
            {
                // u2 becomes the input minus the extracted component; findpeak is run on it, so
                // x1..y2, Max_size and Min_size describe this residual when imf returns.
                u2[i] = u2[i] - h[i];
            }
            findpeak(x, u2, ref x1, ref y1, ref x2, ref y2, arrLen);
            return h; 
        }
        /// <summary>
        /// Fits a cubic spline through knots xx[0..M] and yy[0..M] by solving for the first
        /// derivative at each knot, then samples it at unit steps from xx[0].
        /// </summary>
        public double[] spline(coefficient[] coe, double[] xx, double[] yy, int M, int arrayLen)
        {
            double[,] g = new double[arrayLen / 2, arrayLen / 2];
            double[] h, g2, mid;
            double sum = 0;
            double px = 0;
            double[] rtn = new double[arrayLen + 1]; 
            int i = 0;
            int j = 0;

            // "h=x(i+1)-x(i),u(i)=y(i),g(i)=(y(i+1)-y(i))/h(i)" 
            h = new double[M];
            g2 = new double[M];
            mid = new double[M + 1];

            rtn = new double[arrayLen + 1];

            for (i = 0; i < M; i++)
            {
                // Example: xx = 0, 3, 5 and yy = 1, 4, 0 give h = 3, 2 and slopes g2 = 1, -2.
                h[i] = xx[i + 1] - xx[i];
                g2[i] = (yy[i + 1] - yy[i]) / h[i];
            }

            for (i = 0; i < M - 1; i++)
            {
                // Continuing the example: lamda = 2/5 = 0.4, u = 0.6, c = 3 * (0.4 * 1 + 0.6 * -2)
                // = -2.4.
                coe[i].lamda = h[i + 1] / (h[i] + h[i + 1]);
                coe[i].u = 1 - (coe[i].lamda);
                coe[i].c = 3 * (coe[i].lamda * g2[i] + coe[i].u * g2[i + 1]);
            }

            for (i = 1; i < M; i++)
            {
                // Column M+1 of g is the right-hand side of the augmented matrix.
                g[i, M + 1] = (coe[i - 1].c);
            }

            //"建立方程组,采用追赶法求方程组的解"
            g[0, M + 1] = 3 * g2[0];
            // End rows: 2*m0 + m1 = 3*g2[0] and m(M-1) + 2*mM = 3*g2[M-1].
            g[M, M + 1] = 3 * g2[M - 1];
            g[0, 0] = 2;
            g[0, 1] = 1;
            g[M, M - 1] = 1;
            g[M, M] = 2;

            for (i = 1; i < M; i++)
            {
                g[i, i - 1] = (coe[i - 1].lamda);
                g[i, i] = 2;
                g[i, i + 1] = (coe[i - 1].u);
            }
            // Forward elimination zeroes the subdiagonal row by row, which is valid because the
            // matrix is tridiagonal.
            for (i = 1; i < M + 1; i++)
            {
                double factor = g[i, i - 1] / g[i - 1, i - 1];
                for (j = 0; j < M + 2; j++)
                {
                    g[i, j] = g[i, j] - g[i - 1, j] * factor;
                }
            }

            //求解微分值
            mid[i - 1] = g[i - 1, j - 1] / g[i - 1, j - 2];
            // mid[M] has already been solved from the last row; back substitution fills mid[M-1]
            // down to mid[0].
            for (i = M - 1; i >= 0; i--)
            {
                sum = 0;
                for (j = i + 1; j <= M; j++)
                {
                    sum = sum + mid[j] * g[i, j];
                }
                mid[i] = (g[i, M + 1] - sum) / g[i, i];
            }

            //"三次样条插值"
            j = 0;
            for (i = 0; i < M; i++)
            {
                // px advances by 1 and stops before xx[i+1], so knots 0 and 3 give samples at 0, 1
                // and 2; each sample uses the Hermite cubic with the end values yy and slopes mid.
                for (px = xx[i]; px < xx[i + 1]; px++)
                {
                    rtn[j++] = (h[i] + 2 * (px - xx[i])) * Math.Pow(px - xx[i + 1], 2) * yy[i] / Math.Pow(h[i], 3) +
                    (h[i] - 2 * (px - xx[i + 1])) * Math.Pow(px - xx[i], 2) * yy[i + 1] / Math.Pow(h[i], 3) +
                    (px - xx[i]) * Math.Pow(px - xx[i + 1], 2) * mid[i] / Math.Pow(h[i], 2) + (px
                    - xx[i + 1]) * Math.Pow(px - xx[i], 2) * mid[i + 1] / Math.Pow(h[i], 2);
                }
            }

            // The final knot is never reached by the strict bound above, so it is set directly.
            rtn[arrayLen - 1] = yy[M];

            return rtn;
        }
        /// <summary>
        /// 查找序列的峰值，x是x坐标，y是峰值，是拟合数据的准备工作
        /// </summary>
        public void findpeak(double[] x, double[] y, ref double[] x1, ref double[] y1, ref double[] x2, ref double[] y2, int arrayLen)
        {
            int i;

            int y_size = 1;
            int y_size1 = 1;

            // The first and last samples go into both lists so that both envelopes span the whole
            // range.
            x1[0] = x[0];
            y1[0] = y[0];

            x2[0] = x[0];
            y2[0] = y[0];

            Max_size = 0;
            Min_size = 0;
            for (i = 0; i < arrayLen - 2; i++)
            {
                // Strict comparisons mean a flat run of equal values produces no peak.
                if ((y[i + 1] > y[i]) && ((y[i + 1] > y[i + 2])))
                {
                    x1[y_size] = x[i + 1];
                    y1[y_size] = y[i + 1];
                    y_size++;
                }
                // y_size is one past the last stored peak, which is the slot the last sample takes
                // below.
                Max_size = y_size;
            }

            //查找波谷
            for (i = 0; i < arrayLen - 2; i++)
            {
                if ((y[i + 1] < y[i]) && ((y[i + 1] < y[i + 2])))
                {
                    x2[y_size1] = x[i + 1];
                    y2[y_size1] = y[i + 1];

                    y_size1++;
                }
                Min_size = y_size1;
            }

            // Example: y = 1, 3, 2, 0, 4 gives peaks x0, x1, x4 and troughs x0, x3, x4, with
            // Max_size = Min_size = 2.
            x1[this.Max_size] = x[arrayLen - 1];
            y1[this.Max_size] = y[arrayLen - 1];

            x2[this.Min_size] = x[arrayLen - 1];
            y2[this.Min_size] = y[arrayLen - 1];
        }
        public EMD()
        {
        }
    }
}
