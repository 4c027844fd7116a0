/*
 * Computes Bollinger bands: a moving mean over nDays of the values from GetTargetDataList, with
 * upper and lower lines d times the square root of Tool.CalD of the same window away. CalculateALL
 * fills the three lists, calls FindPOI to mark band breakouts and publishes those marks to the
 * stock. Draw renders the lists as three lines. Parameters round-trip through SavePara and
 * ReadPara in a fixed line order, and the settings dialog is given this instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using myStockLib;


namespace Basics                                            // 指令 namespace
{
    public class BollingerBands : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "馍忻扮曠";
        }

        /// <summary>
        /// Each list holds one entry per input value, so index i matches bar i; before the window
        /// first fills, all three hold the raw value.
        /// </summary>
        public List<double> listMean = new List<double>();  // 属性
        public List<double> listHigh = new List<double>();
        public List<double> listLow = new List<double>();

        public Pen pen1 = new Pen(Color.LightSteelBlue);
        public Pen pen2 = new Pen(Color.LightSteelBlue);
        public Pen pen3 = new Pen(Color.LightSteelBlue);

        /// <summary>
        /// Band width multiplier: the upper and lower lines sit d times the square root of
        /// Tool.CalD away from the mean.
        /// </summary>
        public double d = 2;

        public BollingerBands()
        {

        }

        /// <summary>
        /// Copies only the settings and pen colors into m, not the computed lists.
        /// </summary>
        public void ClonePara(BollingerBands m)
        {
            m.nDays = this.nDays;
            m.Shortterm = this.Shortterm;                       // Shortterm 属性
            m.Longterm = this.Longterm;                         // Longterm 属性
            m.Midterm = this.Midterm;                           // Midterm 属性

            m.d = this.d;

            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.pen3.Color = this.pen3.Color;

            m.ktype = this.ktype;
        }

        public override string GetName()
        {
            return "霜娿仌佞‧崟遊ㄠ嵎" + "(" + nDays.ToString() + "," + d.ToString() + ")";
        }

        public override void SavePara(System.IO.StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(d.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(Color2String(pen3.Color));
            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        /// <summary>
        /// Skips the type-name and name lines written by SavePara, then reads the remaining fields
        /// in the same order; a missing or malformed line makes Parse throw.
        /// </summary>
        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            d = double.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());

            ktype = (KType)System.Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Same as ReadPara but skips a single line, so it matches a stream whose type-name line
        /// has already been consumed.
        /// </summary>
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            d = double.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());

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
            listMean.Clear();
            listHigh.Clear();
            listLow.Clear();

            double minH = double.MaxValue;
            double maxL = double.MinValue;

            List<double> kl = GetTargetDataList();

            List<double> ListKL = new List<double>();

            // Sliding window over the target values: ListKL grows to nDays, a band value is
            // computed, then the oldest value is dropped so the window keeps nDays items. With
            // nDays = 20, entries 0 to 18 are raw values and entry 19 is the first band from items
            // 0 to 19. If nDays exceeds the data count, every entry stays raw.
            for (int i = 0; i < kl.Count; i++)
            {
                ListKL.Add(kl[i]);

                if (ListKL.Count == nDays)
                {
                    double D = Math.Sqrt(Tool.CalD(ListKL.ToArray()));

                    listMean.Add(Tool.CalE(ListKL.ToArray()));
                    // listMean[i] is the mean just added, because exactly one entry is appended
                    // per input.
                    listHigh.Add(listMean[i] + d * D);
                    listLow.Add(listMean[i] - d * D);

                    ListKL.RemoveAt(0);
                }
                else
                {
                    listMean.Add(kl[i]);
                    listHigh.Add(kl[i]);
                    listLow.Add(kl[i]);
                }
            }
            FindPOI();
            stock.dataPOI = dataPOI;
        }

        public override void Draw(Convertor convertor, Graphics g, int start, int end, 
            Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps end to the last computed index; fewer than two points leave nothing to join.
            end = Math.Min(end, listMean.Count - 1);
            int cntk = end - start + 1;

            if (cntk < 2)
            {
                return;
            }

            int width = map.Width;
            int height = map.Height;
            float datarange = (float)Math.Max(0.1, max - min);
            float ybottom = map.Height - xLabelHeight;


            float x1 = map.Left;
            float y1 = convertor.Value2Pix(listMean[start]);
            float y2 = convertor.Value2Pix(listHigh[start]);
            float y3 = convertor.Value2Pix(listLow[start]);

            for (int i = 1; i < cntk; i++)
            {
                // Points are spread evenly so the first sits on the left edge and the last on the
                // right edge: with cntk = 5 and width 400 the step is 100 pixels.
                float x2 = map.Left + i * ((float)width / (float)(cntk - 1));    // => x2 = X坐標 + i * (float)width / (float)(cntk - 1)
                float y4 = convertor.Value2Pix(listMean[start + i]);
                float y5 = convertor.Value2Pix(listHigh[start + i]);
                float y6 = convertor.Value2Pix(listLow[start + i]);
                g.DrawLine(pen1, x1, y1, x2, y4);
                g.DrawLine(pen2, x1, y2, x2, y5);
                g.DrawLine(pen3, x1, y3, x2, y6);

                x1 = x2;
                y1 = y4;
                y2 = y5;
                y3 = y6;
            }
        }

        public override DialogResult ShowParaMeterDialog()
        {
            frmBollingerBandsDialog frm = new frmBollingerBandsDialog();

            frm.indicator = this;

            DialogResult result = frm.ShowDialog();
            return result;
        }


        /// <summary>
        /// Starts at nDays so both i and i-1 hold full band values. Stores +i when the bar high
        /// rises above the upper band from strictly below, or -i when the bar low falls below the
        /// lower band from strictly above.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            for (int i = nDays; i < listMean.Count; i++)
            {
                if (stock.dataHigh[i] > listHigh[i] && stock.dataHigh[i - 1] < listHigh[i - 1])
                {
                    dataPOI.Add(i);
                }
                else if (stock.dataLow[i] < listLow[i] && stock.dataLow[i - 1] > listLow[i - 1])
                {
                    dataPOI.Add(-i);
                }
            }
        }
    }
}
