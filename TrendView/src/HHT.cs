using System;
using System.Collections.Generic;

namespace TrendView
{
    /// <summary>
    /// Empirical mode decomposition step of the Hilbert-Huang transform: GetIMF sifts out the
    /// fastest intrinsic mode function of a signal. Envelopes are natural cubic splines through
    /// the local extrema and both end samples.
    /// </summary>
    public class HHT
    {
        private const int MaxSift = 50;
        private const double SiftLimit = 0.05;

        /// <summary>
        /// Returns the IMF, or null when the signal has fewer than two maxima or two minima, i.e.
        /// nothing oscillating is left to take out. The input is not changed.
        /// </summary>
        public double[] GetIMF(double[] data)
        {
            double[] h = (double[])data.Clone();
            for (int pass = 0; pass < MaxSift; pass++)
            {
                double[] upper = Envelope(h, 1);
                double[] lower = Envelope(h, -1);
                if (upper == null || lower == null)
                    return pass == 0 ? null : h;
                // Stops when a pass changes h by less than SiftLimit of its energy (a summed form of
                // Huang's SD criterion).
                double change = 0, energy = 0;
                for (int i = 0; i < h.Length; i++)
                {
                    double m = (upper[i] + lower[i]) / 2;
                    change += m * m;
                    energy += h[i] * h[i];
                    h[i] -= m;
                }
                if (energy == 0 || change / energy < SiftLimit)
                    break;
            }
            return h;
        }

        /// <summary>
        /// Spline through the strict local maxima (sign 1) or minima (sign -1) plus both ends.
        /// </summary>
        private double[] Envelope(double[] y, int sign)
        {
            List<int> knots = new List<int>();
            knots.Add(0);
            for (int i = 1; i < y.Length - 1; i++)
            {
                if (sign * (y[i] - y[i - 1]) > 0 && sign * (y[i] - y[i + 1]) > 0)
                    knots.Add(i);
            }
            if (knots.Count < 3)
                return null;
            knots.Add(y.Length - 1);

            int n = knots.Count;
            double[] x = new double[n], v = new double[n], m = new double[n];
            for (int i = 0; i < n; i++)
            {
                x[i] = knots[i];
                v[i] = y[knots[i]];
            }
            // Second derivatives m of the natural spline (m[0] = m[n-1] = 0) by the tridiagonal
            // (Thomas) solve.
            double[] c = new double[n], d = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double h0 = x[i] - x[i - 1], h1 = x[i + 1] - x[i];
                double b = 2 * (h0 + h1) - h0 * c[i - 1];
                c[i] = h1 / b;
                d[i] = (6 * ((v[i + 1] - v[i]) / h1 - (v[i] - v[i - 1]) / h0) - h0 * d[i - 1]) / b;
            }
            for (int i = n - 2; i > 0; i--)
                m[i] = d[i] - c[i] * m[i + 1];

            double[] e = new double[y.Length];
            int k = 0;
            for (int j = 0; j < y.Length; j++)
            {
                while (k < n - 2 && j > x[k + 1])
                    k++;
                double hk = x[k + 1] - x[k], a = (x[k + 1] - j) / hk, t = (j - x[k]) / hk;
                e[j] = a * v[k] + t * v[k + 1] + ((a * a * a - a) * m[k] + (t * t * t - t) * m[k + 1]) * hk * hk / 6;
            }
            return e;
        }
    }
}
