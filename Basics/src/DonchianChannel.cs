/*
 * Builds the channel's upper and lower bands for every bar of stock, then finds breakout bars in
 * dataPOI and hands that list to the stock. CalculateALL must run before Draw and FindPOI, which
 * index listHigh and listLow. Draw maps prices to pixels through the caller's Convertor and joins
 * consecutive bars with line segments across map. SavePara writes nine lines, which ReadPara2
 * reads back in the same order after ReadPara has skipped the type name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// 唐奇安通道: the highest high (upper band, pen2) and lowest low (lower band, pen1) of the
    /// last nDays bars, the current bar included. A close breaking above the previous bar's upper
    /// band is a buy, breaking below its lower band a sell.
    /// </summary>
    public class DonchianChannel : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "DonchianChannel";
        }

        /// <summary>
        /// One entry per bar, index-aligned with stock.dataHigh and stock.dataLow.
        /// </summary>
        public List<double> listHigh = new List<double>();
        public List<double> listLow = new List<double>();

        public Pen pen1 = new Pen(Color.Yellow);
        public Pen pen2 = new Pen(Color.Yellow);

        public DonchianChannel()
        {
            nDays = 20;
        }

        /// <summary>
        /// Copies this indicator's settings into m, including both pen colors.
        /// </summary>
        public void ClonePara(DonchianChannel m)
        {
            m.nDays = this.nDays;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.ktype = this.ktype;
        }

        public override string GetName()
        {
            return "D-Channel" + "(" + nDays.ToString() + ")";
        }

        public override void SavePara(System.IO.StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            ReadPara2(fs);
        }

        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)System.Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
            {
                return;
            }
            listHigh.Clear();
            listLow.Clear();
            int last = stock.dataClose.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                // Until nDays bars exist the window covers the bars so far.
                int from = Math.Max(0, i - nDays + 1);
                listHigh.Add(Tool.FindMax(stock.dataHigh, from, i));
                listLow.Add(Tool.FindMin(stock.dataLow, from, i));
            }
            FindPOI();
            // The stock now refers to this indicator's own list, so a later FindPOI here also
            // changes what the stock holds.
            stock.dataPOI = dataPOI;
        }

        public override void Draw(Convertor convertor, Graphics g, int start, int end,
            Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps end to the last computed bar; fewer than two bars cannot form a segment.
            end = Math.Min(end, listHigh.Count - 1);
            int cntk = end - start + 1;
            if (cntk < 2)
            {
                return;
            }

            float x1 = map.Left;
            float y1 = convertor.Value2Pix(listLow[start]);
            float y2 = convertor.Value2Pix(listHigh[start]);
            for (int i = 1; i < cntk; i++)
            {
                // Spreads the bars evenly so the first lands on map.Left and the last on
                // map.Right: with 5 bars and a width of 400, the step is 100 pixels.
                float x2 = map.Left + i * ((float)map.Width / (float)(cntk - 1));
                float y3 = convertor.Value2Pix(listLow[start + i]);
                float y4 = convertor.Value2Pix(listHigh[start + i]);
                g.DrawLine(pen1, x1, y1, x2, y3);
                g.DrawLine(pen2, x1, y2, x2, y4);
                x1 = x2;
                y1 = y3;
                y2 = y4;
            }
        }

        public override DialogResult ShowParaMeterDialog()
        {
            frmDonchianChannelDialog frm = new frmDonchianChannelDialog();
            frm.indicator = this;
            return frm.ShowDialog();
        }

        public override void FindPOI()
        {
            dataPOI.Clear();
            // Starts no earlier than 2 so that index i - 2 exists.
            for (int i = Math.Max(2, nDays); i < listHigh.Count; i++)
            {
                // A buy needs the close above the previous bar's upper band while the bar before
                // stayed at or below its own earlier band, so only the first bar of a breakout is
                // marked. Sells mirror this on the lower band and are stored as -i.
                if (stock.dataClose[i] > listHigh[i - 1] && stock.dataClose[i - 1] <= listHigh[i - 2])
                {
                    dataPOI.Add(i);
                }
                else if (stock.dataClose[i] < listLow[i - 1] && stock.dataClose[i - 1] >= listLow[i - 2])
                {
                    dataPOI.Add(-i);
                }
            }
        }
    }
}
