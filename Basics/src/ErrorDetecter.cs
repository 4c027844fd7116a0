using System;
using System.Collections.Generic;

namespace Basics
{
    /// <summary>
    /// 粗差探测. Each Detect returns the indices of the values that stand far off a reference;
    /// they differ in the reference used.
    /// </summary>
    public class ErrorDetecter
    {
        public int window = 10;

        public ErrorDetecter()
        {
        }

        public ErrorDetecter(int window)
        {
            this.window = window;
        }

        /// <summary>
        /// Fits a robust (Huber-weighted) line of order lineNum (1 line, 2 quadratic, 3 cubic) to
        /// each window of data and flags residuals beyond three times the fit's sigma. The last
        /// window is stretched to the end of the data.
        /// </summary>
        public List<int> Detect(List<double> data, int lineNum)
        {
            List<int> result = new List<int>();
            int size = Math.Max(window, lineNum + 2);
            for (int start = 0; start + size <= data.Count; start += size)
            {
                int end = start + size - 1;
                if (data.Count - 1 - end < size)
                    end = data.Count - 1;
                int count = end - start + 1;
                double[] xs = new double[count];
                double[] ys = new double[count];
                for (int i = 0; i < count; i++)
                {
                    xs[i] = i;
                    ys[i] = data[start + i];
                }
                LineFit fit = new LineFit();
                double sigma;
                if (lineNum >= 3)
                    sigma = fit.Fit3(xs, ys, 3, 0);
                else if (lineNum == 2)
                    sigma = fit.Fit2(xs, ys, 3, 0);
                else
                    sigma = fit.Fit1(xs, ys, 3, 0);
                for (int i = 0; i < count; i++)
                {
                    if (Math.Abs(ys[i] - fit.GetY(xs[i])) > 3 * sigma && sigma > 0)
                        result.Add(start + i);
                }
                if (end == data.Count - 1)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gross-error test (Tool.DetectGross) on the changes from one value to the next; a jump
        /// flags the bar it lands on.
        /// </summary>
        public List<int> Detect(List<double> data)
        {
            List<double> diff = new List<double>();
            for (int i = 1; i < data.Count; i++)
                diff.Add(data[i] - data[i - 1]);
            return Tool.DetectGross(diff).ConvertAll(delegate(int i) { return i + 1; });
        }

        /// <summary>
        /// Hampel test: distance from the median of the window around each value, against 1.4826
        /// times the median absolute deviation.
        /// </summary>
        public List<int> Detect3(List<double> data)
        {
            List<int> result = new List<int>();
            int half = window / 2;
            for (int i = 0; i < data.Count; i++)
            {
                int st = Math.Max(0, i - half);
                int et = Math.Min(data.Count - 1, i + half);
                List<double> w = data.GetRange(st, et - st + 1);
                double med = Median(w);
                List<double> dev = new List<double>();
                foreach (double v in w)
                    dev.Add(Math.Abs(v - med));
                double mad = 1.4826 * Median(dev);
                if (mad > 0 && Math.Abs(data[i] - med) > 3 * mad)
                    result.Add(i);
            }
            return result;
        }

        /// <summary>
        /// Gross-error test (Tool.DetectGross) on the distance from the moving average over window
        /// values.
        /// </summary>
        public List<int> Detect4(List<double> data)
        {
            List<double> avg = Tool.Average(window, data);
            List<double> res = new List<double>();
            for (int i = 0; i < data.Count; i++)
                res.Add(data[i] - avg[i]);
            return Tool.DetectGross(res);
        }

        /// <summary>
        /// Peaks: local maxima of data that stand more than two standard deviations of
        /// (data - ema) above ema.
        /// </summary>
        public List<int> Detect5(List<double> data, List<double> ema)
        {
            List<int> result = new List<int>();
            List<double> res = new List<double>();
            for (int i = 0; i < data.Count; i++)
                res.Add(data[i] - ema[i]);
            double std = Tool.CalStd(res);
            for (int i = 0; i < data.Count; i++)
            {
                bool peak = (i == 0 || data[i] >= data[i - 1]) && (i == data.Count - 1 || data[i] >= data[i + 1]);
                if (peak && res[i] > 2 * std && std > 0)
                    result.Add(i);
            }
            return result;
        }

        private static double Median(List<double> values)
        {
            double[] s = values.ToArray();
            Array.Sort(s);
            int n = s.Length;
            return n % 2 == 1 ? s[n / 2] : (s[n / 2 - 1] + s[n / 2]) / 2;
        }
    }
}
