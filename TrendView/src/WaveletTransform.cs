using System;
using System.Collections.Generic;

namespace TrendView
{
    /// <summary>
    /// Discrete wavelet transform by the pyramid algorithm, with periodic extension at the ends,
    /// using the Haar filter whatever the name.
    /// </summary>
    public class WaveletTransform
    {
        private double[] h = { Math.Sqrt(0.5), Math.Sqrt(0.5) };

        public WaveletTransform(string name)
        {
        }

        /// <summary>
        /// Result layout: the coarsest approximation first, then the details from coarsest to
        /// finest. For 64 values at 2 layers: C in [0,16), D2 in [16,32), D1 in [32,64).
        /// </summary>
        public Seq fwt(Seq seq, int nLayer)
        {
            double[] a = seq.DoubleList.ToArray();
            int n = a.Length;
            for (int level = 0; level < nLayer && n >= 2; level++)
            {
                int half = n / 2;
                double[] t = new double[n];
                for (int i = 0; i < half; i++)
                {
                    for (int k = 0; k < h.Length; k++)
                    {
                        double x = a[(2 * i + k) % n];
                        t[i] += h[k] * x;
                        // High-pass filter: g[k] = (-1)^k h[L-1-k].
                        t[half + i] += (k % 2 == 0 ? 1 : -1) * h[h.Length - 1 - k] * x;
                    }
                }
                Array.Copy(t, a, n);
                n = half;
            }
            return new Seq(new List<double>(a), 0);
        }
    }
}
