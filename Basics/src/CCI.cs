/*
 * Computes the Commodity Channel Index for each bar of stock into listCCI and marks signal bars in
 * dataPOI. CalculateALL fills listCCI and then calls FindPOI, which reads it, so signals follow
 * each calculation. Draw plots listCCI and, when IsDrawPOI is set, overlays the signals. SavePara
 * writes eight lines, which ReadPara2 reads back in the same order after ReadPara has skipped the
 * type name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// 顺势指标 CCI: (typical price - its nDays average) / (0.015 * mean absolute deviation over
    /// the same nDays). Rising back above -100 is a buy, falling back below +100 a sell.
    /// </summary>
    public class CCI : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "CCI";
        }

        public List<double> listCCI = new List<double>();
        public Pen pen1 = new Pen(Color.White);

        public CCI()
        {
            nDays = 20;
        }

        public override string GetName()
        {
            return "CCI" + "(" + nDays.ToString() + ")";
        }

        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        /// <summary>
        /// Consumes the type-name line and defers to ReadPara2, which starts at the name line;
        /// ReadPara2 alone suits a caller that has already read the type name.
        /// </summary>
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            ReadPara2(fs);
        }

        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Copies this indicator's settings into m, not the other way round.
        /// </summary>
        public void ClonePara(CCI m)
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }

        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0) return;
            listCCI.Clear();
            for (int i = 0; i < stock.dataClose.Count; i++)
            {
                // Until nDays bars exist the value is 0.
                if (i < nDays - 1)
                {
                    listCCI.Add(0);
                    continue;
                }
                // Example with nDays 3 and typical prices 10, 11, 12: the mean is 11 and the mean
                // deviation is 2/3, so CCI = (12 - 11) / (0.015 * 2/3) = 100.
                double[] tp = new double[nDays];
                for (int j = 0; j < nDays; j++)
                {
                    int k = i - nDays + 1 + j;
                    tp[j] = (stock.dataHigh[k] + stock.dataLow[k] + stock.dataClose[k]) / 3.0;
                }
                double mean = Tool.CalE(tp);
                double md = 0;
                for (int j = 0; j < nDays; j++)
                    md += Math.Abs(tp[j] - mean);
                md /= nDays;
                // A flat window has zero mean deviation, so it is given 0 instead of dividing by
                // zero.
                listCCI.Add(md == 0 ? 0 : (tp[nDays - 1] - mean) / (0.015 * md));
            }
            FindPOI();
        }

        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            double imin = 0, imax = 0;
            // DrawIndex fills imin and imax through ref, and DrawPOI needs those bounds, so the
            // two calls must stay in this order.
            DrawIndex(g0, start, end, map, listCCI, DrawType.line, pen1, Pens.White, font, GetName(), true, ref imin, ref imax);
            if (this.IsDrawPOI == true)
            {
                DrawPOI(g0, font, start, end, map, listCCI, imin, imax);
            }
        }

        public override void FindPOI()
        {
            dataPOI.Clear();
            // Starts at nDays so that i - 1 is at least nDays - 1, the first real value, and the
            // zero padding never triggers a crossing. Buys are stored as i and sells as -i.
            for (int i = nDays; i < listCCI.Count; i++)
            {
                if (listCCI[i] > -100 && listCCI[i - 1] <= -100)
                    dataPOI.Add(i);
                else if (listCCI[i] < 100 && listCCI[i - 1] >= 100)
                    dataPOI.Add(-i);
            }
        }
    }
}
