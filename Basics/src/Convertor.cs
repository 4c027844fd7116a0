using System;

namespace Basics
{
    /// <summary>
    /// 价格与像素的换算. Coordination 0 is a linear price axis, 1 a logarithmic one (the chart's
    /// coordination button). min sits on bottomPix and max on topPix.
    /// </summary>
    public class Convertor
    {
        public int coordination = 0;
        public double max;
        public double min;
        /// <summary>
        /// Price span max - min; 0 means a flat range.
        /// </summary>
        public double databand;
        public int bottomPix;
        public int topPix;

        public void Init(int coordination, double max, double min, int bottomPix, int topPix)
        {
            this.coordination = coordination;
            this.max = max;
            this.min = min;
            this.databand = max - min;
            this.bottomPix = bottomPix;
            this.topPix = topPix;
        }

        //价格 -> 像素
        public float Value2Pix(double value)
        {
            double ratio;
            if (coordination == 1)
                ratio = (Math.Log(value) - Math.Log(min)) / (Math.Log(max) - Math.Log(min));
            else
                ratio = (value - min) / databand;
            return (float)(bottomPix - ratio * (bottomPix - topPix));
        }

        //像素 -> 价格
        public double Pix2Value(float y)
        {
            double ratio = (bottomPix - y) / (double)(bottomPix - topPix);
            if (coordination == 1)
                return Math.Exp(Math.Log(min) + ratio * (Math.Log(max) - Math.Log(min)));
            return min + ratio * databand;
        }
    }
}
