/*
 * Zero-pads a sample array to a power-of-two length, runs an in-place AForge FFT on a complex
 * copy, and can zero chosen bins by index or by magnitude before transforming back. The steps must
 * run in order: Process, then ForWard, then any filter, then BackWard, because each step reads the
 * buffers the previous one filled. GetLogMagnitude sets Data itself, but the two filter Get
 * methods use whatever Data already holds.
 */
using System.Windows.Forms;
using AForge.Math;
using System.Collections.Generic;

namespace Basics
{
    public class FilterFFT
    {
        public double[] Data;
        /// <summary>
        /// Holds the padded copy of Data after Process, then the real part of the inverse transform
        /// after BackWard.
        /// </summary>
        public double[] FixedData;

        /// <summary>
        /// The FFT overwrites this buffer in place, so calling ForWard again without a new Process
        /// transforms the spectrum a second time.
        /// </summary>
        private Complex[] _Input;

        public double[] Magnitude;
        public double MagMax;
        public double MagMin;

        private int Length;
        public void Process()
        {
            Length = Data.Length;

            // Rounds up to a power of two because AForge's FFT accepts only such lengths. For
            // example, 100 samples become 128, and the 28 added entries stay zero.
            Length = EncoderHelper(Length);

            FixedData = new double[Length];
            _Input = new Complex[Length];
            Magnitude = new double[Length];
            for (int i = 0; i < Data.Length; i++)
            {
                FixedData[i] = Data[i];
                _Input[i].Re = Data[i];
            }
        }

        public void ForWard()
        {
            FourierTransform.FFT(_Input, FourierTransform.Direction.Forward);
            for (int i = 0; i < _Input.Length; ++i)
            {
                // Magnitude is kept for MagnitudeFilter, which therefore must run after ForWard
                // and before BackWard.
                Magnitude[i] = _Input[i].Magnitude;
            }

            MagMax = Tool.FindMax(Magnitude);
            MagMin = Tool.FindMin(Magnitude);
        }


        public void BackWard()
        {
            FourierTransform.FFT(_Input, FourierTransform.Direction.Backward);
            for (int i = 0; i < _Input.Length; ++i)
            {
                FixedData[i] = _Input[i].Re;
            }
        }

        /// <summary>
        /// Takes the spectrum of data (which becomes Data) and returns the natural log of each
        /// bin's magnitude, padding bins included.
        /// </summary>
        public List<double> GetLogMagnitude(double[] data)
        {
            Data = data;
            Process();
            ForWard();
            List<double> logMagnitude = new List<double>();
            for (int i = 0; i < Magnitude.Length; i++)
                logMagnitude.Add(System.Math.Log(Magnitude[i]));
            return logMagnitude;
        }

        public List<double> GetFrequencyFilterInData(int min, int max)
        {
            Process();
            ForWard();
            FrequencyFilterIn(min, max);
            BackWard();

            List<double> filteredData = new List<double>();
            filteredData.Clear();
            // Returns only the first Data.Length samples, which drops the padded tail.
            for (int i = 0; i < Data.Length; i++)
            {
                filteredData.Add(FixedData[i]);
            }
            return filteredData;
        }

        public List<double> GetFrequencyFilterOutData(int min, int max)
        {
            Process();
            ForWard();
            FrequencyFilterOut(min, max);
            BackWard();

            List<double> filteredData = new List<double>();
            filteredData.Clear();
            for (int i = 0; i < Data.Length; i++)
            {
                filteredData.Add(FixedData[i]);
            }
            return filteredData;
        }

        public void FrequencyFilterOut(int min, int max)
        {
            // Keeps bins with min <= i <= max and zeroes the rest. With Length 8, min 2 and max 5,
            // bins 0, 1, 6 and 7 are cleared.
            for (int i = 0; i < Length; ++i)
            {
                int f = i;
                if (f > max || f < min)
                {
                    _Input[i].Re = 0.0;
                    _Input[i].Im = 0.0;
                }
            }
        }

        public void FrequencyFilterIn(int min, int max)
        {
            // Both bounds are exclusive and the matching bins are zeroed. With min 2 and max 5,
            // only bins 3 and 4 are cleared.
            for (int i = 0; i < Length; ++i)
            {
                int f = i;
                if (f < max && f > min)
                {
                    _Input[i].Re = 0.0;
                    _Input[i].Im = 0.0;
                }
            }
        }

        public void MagnitudeFilter(double min, double max)
        {
            for (int i = 0; i < Length; ++i)
            {
                double r = Magnitude[i];
                if (r > max || r < min)
                {
                    _Input[i].Re = 0.0;
                    _Input[i].Im = 0.0;
                }
            }
        }

        private int EncoderHelper(int value)
        {
            // Returns the smallest power of two from 4 to 16384 that is at least value. Any value
            // above 16384 maps to 0.
            if (value <= 4) return 4;
            if (value <= 8) return 8;
            if (value <= 16) return 16;
            if (value <= 32) return 32;
            if (value <= 64) return 64;
            if (value <= 128) return 128;
            if (value <= 256) return 256;
            if (value <= 512) return 512;
            if (value <= 1024) return 1024;
            if (value <= 2048) return 2048;
            if (value <= 4096) return 4096;
            if (value <= 8192) return 8192;
            if (value <= 16384) return 16384;
            return 0;
        }
    }
}
