/*
 * Smooths a list of doubles with a sliding window of Size samples and returns one output per
 * input. Median, Average and MovingVariance share one loop: each value is appended to a window
 * list, and once the list holds exactly Size items the window statistic is emitted and the oldest
 * item dropped. Until the window fills, a fallback value is emitted instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Basics
{
    public class Filter
    {
        public int Size
        {

            get { return size; }

            // Clamps to 0..200, so 500 stores 200 and -3 stores 0. With Size 0 the window count
            // never equals it after an Add, so Median and Average pass every input through and
            // MovingVariance emits only zeros.
            set { size = Math.Max(0, Math.Min(200, value)); }

        }

        private int size = 0;

        public Filter()
        {

        }

        public Filter(int size)
        {

            Size = size;

        }

        public List<double> Median(List<double> data)
        {

            List<double> re = new List<double>();

            List<double> tdata = new List<double>();

            for (int i = 0; i < data.Count; i++)
            {

                tdata.Add(data[i]);

                // Example with Size 3 and data 5,1,3,9: 5 and 1 pass through, window 5,1,3 sorts
                // to 1,3,5 giving 3, then window 1,3,9 gives 3.
                if (tdata.Count == Size)
                {

                    double[] t = BubbleSort(tdata.ToArray());

                    // For an even Size this picks the upper of the two middle values, such as
                    // index 2 of a sorted 4-item window.
                    re.Add(t[Size / 2]);

                    tdata.RemoveAt(0);

                }

                else
                {

                    re.Add(data[i]);

                }

            }

            return re;

        }

        public List<double> Average(List<double> data)
        {

            List<double> re = new List<double>();

            List<double> tdata = new List<double>();

            for (int i = 0; i < data.Count; i++)
            {

                tdata.Add(data[i]);

                if (tdata.Count == Size)
                {

                    re.Add(Mean(tdata.ToArray()));

                    tdata.RemoveAt(0);

                }

                else
                {

                    re.Add(data[i]);

                }

            }

            return re;

        }

        public List<double> MovingVariance(List<double> data)
        {

            List<double> re = new List<double>();

            List<double> tdata = new List<double>();

            for (int i = 0; i < data.Count; i++)
            {

                tdata.Add(data[i]);

                if (tdata.Count == Size)
                {

                    // Emits the square root of what Tool.CalD returns for the full window; bars
                    // before the window fills get 0 rather than the raw value.
                    re.Add(Math.Sqrt(Tool.CalD(tdata.ToArray())));

                    tdata.RemoveAt(0);

                }

                else
                {

                    re.Add(0);

                }

            }

            return re;

        }

        public double[] BubbleSort(double[] idata)
        {

            // Sorts the caller's array in place and returns the same reference; Median passes a
            // fresh ToArray copy, so its window keeps arrival order.
            double[] data = idata;

            int count = data.Length;

            for (int i = 0; i < count; i++)
                for (int j = 0; j < count - i - 1; j++)
                {
                    if (data[j] > data[j + 1])
                    {
                        double temp = data[j];
                        data[j] = data[j + 1];
                        data[j + 1] = temp;
                    }
                }
            return data;
        }

        public double Mean(double[] values)
        {

            double s = 0;

            for (int i = 0; i < values.Length; i++)
            {

                double v = values[i];

                s += v;

            }

            return s / values.Length;

        }

    }

}
