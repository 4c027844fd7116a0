/*
 * Computes Pearson's coefficient from the first n items of two arrays. Spearman's coefficient
 * comes from turning each array into ranks with Rank and feeding those ranks to the Pearson code.
 */
using System;

namespace Basics
{
    /// <summary>
    /// 相关系数: Pearson of the values and Spearman of their ranks, over the first n items.
    /// </summary>
    public static class Correlation
    {
        public static double pearsoncorrelation(double[] x, double[] y, int n)
        {
            double xmean = 0, ymean = 0;
            for (int i = 0; i < n; i++)
            {
                xmean += x[i];
                ymean += y[i];
            }
            xmean /= n;
            ymean /= n;
            double s = 0, xv = 0, yv = 0;
            for (int i = 0; i < n; i++)
            {
                double dx = x[i] - xmean, dy = y[i] - ymean;
                s += dx * dy;
                xv += dx * dx;
                yv += dy * dy;
            }
            // A constant series has no correlation.
            if (xv == 0 || yv == 0)
                return 0;
            return s / Math.Sqrt(xv * yv);
        }

        /// <summary>
        /// Ties share the mean of their ranks.
        /// </summary>
        public static double spearmanrankcorrelation(double[] x, double[] y, int n)
        {
            return pearsoncorrelation(Rank(x, n), Rank(y, n), n);
        }

        /// <summary>
        /// Sorts a copy of the values together with their positions, then gives each run of equal
        /// keys the average of its 1-based positions. For 5, 3, 5 the sorted keys are 3, 5, 5, so 3
        /// ranks 1 and both 5s rank (1 + 2) / 2 + 1 = 2.5.
        /// </summary>
        private static double[] Rank(double[] x, int n)
        {
            int[] idx = new int[n];
            double[] keys = new double[n];
            for (int i = 0; i < n; i++)
            {
                idx[i] = i;
                keys[i] = x[i];
            }
            Array.Sort(keys, idx);
            double[] rank = new double[n];
            int j = 0;
            while (j < n)
            {
                int k = j;
                // Extends k over the whole run of keys equal to keys[j].
                while (k + 1 < n && keys[k + 1] == keys[j])
                    k++;
                for (int m = j; m <= k; m++)
                    rank[idx[m]] = (j + k) / 2.0 + 1;
                j = k + 1;
            }
            return rank;
        }
    }
}
