// Stand-in for AForge.NET's AForge.Math (struct Complex and FourierTransform.FFT), which is not
// available from NuGet here. Only what Basics.FilterFFT uses: an in-place radix-2 FFT on
// power-of-two lengths; the backward transform divides by the length, so a round trip returns
// the input.
namespace AForge.Math
{
    public struct Complex
    {
        public double Re;
        public double Im;

        public Complex(double re, double im)
        {
            Re = re;
            Im = im;
        }

        public double Magnitude
        {
            get { return System.Math.Sqrt(Re * Re + Im * Im); }
        }
    }

    public static class FourierTransform
    {
        public enum Direction
        {
            Forward = 1,
            Backward = -1
        }

        public static void FFT(Complex[] data, Direction direction)
        {
            int n = data.Length;
            if (n < 2 || (n & (n - 1)) != 0 || n > 16384)
                throw new System.ArgumentException("Length must be a power of 2 up to 16384");

            // bit-reversal permutation
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                    j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    Complex t = data[i];
                    data[i] = data[j];
                    data[j] = t;
                }
            }

            // forward uses exp(-2πi k/n)
            double sign = direction == Direction.Forward ? -1 : 1;
            for (int len = 2; len <= n; len <<= 1)
            {
                double ang = sign * 2 * System.Math.PI / len;
                for (int i = 0; i < n; i += len)
                {
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = System.Math.Cos(ang * k), wi = System.Math.Sin(ang * k);
                        Complex u = data[i + k];
                        Complex v = data[i + k + len / 2];
                        double vr = v.Re * wr - v.Im * wi;
                        double vi = v.Re * wi + v.Im * wr;
                        data[i + k] = new Complex(u.Re + vr, u.Im + vi);
                        data[i + k + len / 2] = new Complex(u.Re - vr, u.Im - vi);
                    }
                }
            }

            // Here the 1/n scaling is applied on the backward pass. AForge.Math divides by n on
            // the forward pass instead, so forward results from this stub are n times those of the
            // library.
            if (direction == Direction.Backward)
            {
                for (int i = 0; i < n; i++)
                {
                    data[i].Re /= n;
                    data[i].Im /= n;
                }
            }
        }
    }
}
