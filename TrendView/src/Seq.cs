using System;
using System.Collections.Generic;

namespace TrendView
{
    /// <summary>
    /// A series ready for an nLayer-level wavelet transform: its length is made a multiple of
    /// 2^nLayer by repeating the last value, so every level halves evenly. Example: 300 closes at
    /// 4 layers become 304 values.
    /// </summary>
    public class Seq
    {
        public List<double> DoubleList;

        public Seq(List<double> data, int nLayer)
        {
            DoubleList = new List<double>(data);
            int block = 1 << nLayer;
            while (DoubleList.Count % block != 0)
                DoubleList.Add(data[data.Count - 1]);
        }
    }
}
