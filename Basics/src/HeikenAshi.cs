/*
 * Turns a stock's open, high, low and close lists into Heiken Ashi candles, draws them onto a
 * chart area, and marks where a run of same-coloured candles reaches three. CalculateALL fills the
 * four ha lists from the stock data and must run before Draw or FindPOI, which only read those
 * lists. SavePara writes the pen colours and ktype as text lines, and ReadPara or ReadPara2 reads
 * them back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;

using myStockLib;

namespace Basics
{
    public class HeikenAshi : IndicatorObject 
    {
        public override string GetTypeName()
        {
            return "HeikenAshi";
        }
        public List<double> haHigh = new List<double>();
        public List<double> haLow = new List<double>();
        public List<double> haOpen = new List<double>();
        public List<double> haClose = new List<double>();

        /// <summary>
        /// Only the colours of these pens are used. pen1 and pen2 outline the two candle kinds and
        /// draw their wicks, while pen3 and pen4 fill the bodies.
        /// </summary>
        public Pen pen1 = new Pen(Color.Red);
        public Pen pen2 = new Pen(Color.White);
        public Pen pen3 = new Pen(Color.Red);
        public Pen pen4 = new Pen(Color.White);

        public HeikenAshi()
        {
            
        }

        public override string GetName()
        {
            return "HeikenAshi";
        }

        public override void SavePara(StreamWriter fs)
        {
            // Writes seven lines in this order: type name, name, four colours, ktype. Both readers
            // depend on that order.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(Color2String(pen3.Color));
            fs.WriteLine(Color2String(pen4.Color));
            fs.WriteLine(ktype.ToString());
        }

        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            pen4.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void ReadPara2(StreamReader fs)
        {
            // Skips one line only, so the stream must already be past the type-name line.
            fs.ReadLine();
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            pen4.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public void ClonePara(HeikenAshi m)
        {
            // Copies colours into the target's own pens rather than sharing Pen objects.
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.pen3.Color = this.pen3.Color;
            m.pen4.Color = this.pen4.Color;
            m.ktype = this.ktype;
        }

        /// <summary>
        /// The recursion runs from the first index up, so index i-1 is treated as the bar before
        /// i. It needs at least one bar, and all four price lists must be as long as dataClose.
        /// </summary>
        public override void CalculateALL()
        {
            haHigh.Clear();
            haLow.Clear();
            haOpen.Clear();
            haClose.Clear();

            List<double> tmplows = stock.dataLow;
            List<double> tmphighs = stock.dataHigh;
            List<double> tmpopens = stock.dataOpen;
            List<double> tmpcloses = stock.dataClose;
            double[] hah = new double[tmpcloses.Count];
            double[] hal = new double[tmpcloses.Count];
            double[] hao = new double[tmpcloses.Count];
            double[] hac = new double[tmpcloses.Count];

            int total = tmpcloses.Count;

            // The first bar has no predecessor, so its raw values seed the series.
            hah[0] = tmphighs[0];
            hal[0] = tmplows[0];
            hao[0] = tmpopens[0];
            hac[0] = tmpcloses[0];
            for (int i = 1; i < total; i++)
            {
                // The open is the midpoint of the previous Heiken Ashi open and close, so 10 and
                // 12 give 11.
                double hao1 = (hao[i - 1] + hac[i - 1]) / 2;
                // The close is the mean of this bar's four raw prices, so open 10, high 14, low 9
                // and close 11 give 11.
                double hac1 = (tmpopens[i] + tmphighs[i] + tmplows[i] + tmpcloses[i]) / 4;
                // High and low widen the raw range to include the new open and close, so the wick
                // always spans the body.
                double hah1 = Math.Max(tmphighs[i], Math.Max(hao1, hac1));
                double hal1 = Math.Min(tmplows[i], Math.Min(hao1, hac1));
                hah[i] = hah1;
                hal[i] = hal1;
                hao[i] = hao1;
                hac[i] = hac1;
            }

            for (int i = 0; i < hah.Length; i++)
            {
                haHigh.Add(hah[i]);
                haLow.Add(hal[i]);
                haOpen.Add(hao[i]);
                haClose.Add(hac[i]);
            }
            
        }

        public override void Draw(Convertor convertor, Graphics g0, int start, int end, Rectangle map, float nowx,
           bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps end to the last computed candle. Fewer than two visible candles draws
            // nothing, because the spacing divides by total - 1.
            end = (int)Math.Min(end, haClose.Count - 1);

            int total = end - start + 1;
            if (total < 2) return;

            int width = map.Width;
            int height = map.Height;
            float dif = (float)Math.Max(0.1, max - min);
            float kHeight = map.Height - xLabelHeight;

            Pen p1 = new Pen(pen1.Color);
            Pen p2 = new Pen(pen2.Color);
            Brush b1 = new SolidBrush(pen3.Color);
            Brush b2 = new SolidBrush(pen4.Color);
            // Half a body width is a third of the candle spacing, with a minimum of 1. With width
            // 600 and 101 candles, the spacing is 6, dzoom is 2 and barwidth is 4.
            float dzoom = (float)Math.Max(1, (float)width / (float)(total - 1) / 3d);
            float barwidth = dzoom * 2;

            // When the spacing is 3 pixels or less, dzoom stays at 1 and nothing is drawn.
            if (haHigh.Count == 0 || dzoom <= 1)
            {
                return;
            }

            for (int i = 0; i < total; i++)
            {
                float ratio = map.Left + i * ((float)width / (float)(total - 1));
                float closeY = convertor.Value2Pix(haClose[start + i]); 
                float openY = convertor.Value2Pix(haOpen[start + i]); 
                float highY = convertor.Value2Pix(haHigh[start + i]);
                float lowY = convertor.Value2Pix(haLow[start + i]);

                // A close that maps higher on screen than the open uses pen1 and pen3, and any
                // other candle uses pen2 and pen4. The body starts at its upper edge and is at
                // least 1 pixel tall, so a flat candle still shows.
                if (closeY < openY)
                {
                    float barheight = Math.Max(1, openY - closeY);
                    g0.DrawLine(p1, ratio, highY, ratio, lowY);
                    g0.FillRectangle(b1, ratio - dzoom, closeY, barwidth, barheight);
                    g0.DrawRectangle(p1, ratio - dzoom, closeY, barwidth, barheight);
                }
                else
                {
                    float barheight = Math.Max(1, closeY - openY);
                    g0.DrawLine(p2, ratio, highY, ratio, lowY);
                    g0.FillRectangle(b2, ratio - dzoom, openY, barwidth, barheight);
                    g0.DrawRectangle(p2, ratio - dzoom, openY, barwidth, barheight);
                }
            }

        }

        public override void FindPOI()
        {
            dataPOI.Clear();

            int countRed = 0;
            int countWhite = 0;

            // Starts at index 4, so the first four candles never count toward a run.
            for (int i = 4; i < haClose.Count; i++)
            {
                // A candle closing below its open counts as red, and any other candle, including a
                // flat one, counts as white. Each colour's counter resets when the other colour
                // appears.
                if (haClose[i] < haOpen[i])
                {
                    countRed++;
                    countWhite = 0;
                }
                else
                {
                    countRed = 0;
                    countWhite++;
                }

                // A point is added only when a run reaches exactly three, so each run gives one
                // point. Red runs store i and white runs store -i. The earliest possible hit is
                // index 6, so the sign is never ambiguous; for colours R R R R at indices 4 to 7,
                // only 6 is added.
                if (countRed == 3)
                {
                    dataPOI.Add(i);
                }
                else if (countWhite == 3)
                {
                    dataPOI.Add(-i);
                }
            }
        }

        public override DialogResult ShowParaMeterDialog()
        {
            // Shows the dialog modally with this indicator attached and returns how it was closed.
            frmHeikenAshiDialog newpara = new frmHeikenAshiDialog();
            newpara.indicator = this;
            DialogResult r = newpara.ShowDialog();
            return r;
        }

    }
}
