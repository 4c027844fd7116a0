/*
 * Finds the earlier stretch of a series that best matches a recent window. Recognize takes Size
 * values ending Checksize points before the last element and normalizes it and each candidate
 * window the same way. It scores each candidate by Euclidean distance, DTW distance or Pearson
 * correlation, and returns the start index of the best one. It also stores in Simular the Pearson
 * correlation between the query and the winner.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Basics
{
    public class Recognizer
    {
        public double Simular;

        private int size = 0;
        public int Size
        {
            get
            {
                return size;
            }
            set
            {
                // Clamps to 0..60, so Recognizer(100) gets a Size of 60.
                size = Math.Max(0, Math.Min(60, value));
            }
        }

        public Recognizer()
        {
        }
        public Recognizer(int size)
        {
            Size = size;
        }

        public int Recognize(List<double> data, int normalizeFunction, int DistanceFunction, int Checksize)
        {
            // The query covers data[Count-1-Size-Checksize .. Count-2-Checksize]; with Count 100,
            // Size 10 and Checksize 5 that is indices 85..94. data needs at least Size+Checksize+1
            // elements.
            double[] dat = new double[Size];
            for (int i = 0; i < Size; i++)
            {
                dat[i] = data[data.Count - 1 - Size + i - Checksize];
            }

            if (normalizeFunction == 1) { dat = Normalize1(dat); }
            else if (normalizeFunction == 2) { dat = Normalize2(dat); }

            DTW dtw = new DTW(dat);

            int rn = 0;
            // Distances must fall below 100 and correlations above 0 to be chosen; if no candidate
            // qualifies, or DistanceFunction is not 1, 2 or 3, rn stays 0.
            double Dismin = 100;
            double Coemax = 0;
            // j runs from 0 to Count-2*Size-Checksize-1; with the numbers above that is 0..74, so
            // the last candidate spans 74..83 and ends before the query starts.
            for (int j = 0; j < data.Count - Size - Size - Checksize; j++)
            {
                double[] dat2 = new double[Size];
                for (int i = 0; i < Size; i++)
                {
                    dat2[i] = data[j + i];
                }
                if (normalizeFunction == 1) { dat2 = Normalize1(dat2); }
                else if (normalizeFunction == 2) { dat2 = Normalize2(dat2); }



                double s = 0;
                if ( DistanceFunction == 1)
                {
                    s = GetDistance(dat, dat2);
                    if (s < Dismin)
                    {
                        Dismin = s;
                        rn = j;
                    }
                }
                else if (DistanceFunction == 2)
                {
                    s = dtw.calcularDistancia(dat2);
                   if (s < Dismin)
                   {
                       Dismin = s;
                       rn = j;
                   }
                }
                else if (DistanceFunction == 3)
                {
                    s = Correlation.pearsoncorrelation(dat, dat2, dat.Length);
                    if (s > Coemax)
                    {
                        Coemax = s;
                        rn = j;
                    }
                }


            }

            double[] dat3 = new double[Size];
            for (int i = 0; i < Size; i++)
            {
                dat3[i] = data[rn + i];
            }
            if (normalizeFunction == 1) { dat3 = Normalize1(dat3); }
            else if (normalizeFunction == 2) { dat3 = Normalize2(dat3); }

            // Correlation is computed for the winner whichever distance function picked it.
            Simular = Correlation.pearsoncorrelation(dat, dat3, dat.Length);


            return rn;
        }

        public double GetDistance(double[] p, double[] p2)
        {
            double sq = 0;
            for (int i = 0; i < p.Length; i++)
            {
                sq = sq + Math.Pow((p[i] - p2[i]), 2);
            }
            double d = Math.Sqrt(sq);
            return d;
        }
        /// <summary>
        /// Both normalizers overwrite the given array in place and return it; this one maps the
        /// minimum to 0 and the maximum to 1.
        /// </summary>
        public double[] Normalize1(double[] dat)
        {
            double max = Tool.FindMax(dat);
            double min = Tool.FindMin(dat);
            for (int i = 0; i < dat.Length; i++)
            {
                dat[i] = ((dat[i] - min) / (max - min));
            }
            return dat;
        }

        public double[] Normalize2(double[] dat)
        {
            double e = Tool.CalE(dat);
            double d = Math.Sqrt(Tool.CalD(dat));
            for (int i = 0; i < dat.Length; i++)
            {
                dat[i] = ((dat[i] - e) / d);
            }
            return dat;
        }
    }
}
