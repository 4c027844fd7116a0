/*
 * Computes a fractal adaptive moving average of closing prices. For each full window of nDays
 * highs and lows, it compares the range of the whole window with the ranges of its two halves. It
 * turns that ratio into a fractal dimension and then a smoothing weight, and blends the current
 * close with the previous average. Draw renders the result as one line, FindPOI marks bars where
 * the close crosses it, and CalculateALL publishes those marks to the stock. Parameters are saved
 * and read line by line.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using myStockLib;


namespace Basics                                            // 指令 namespace
{
    public class FRAMA : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "FRAMA";
        }

        public List<double> listData = new List<double>();  //FRAMA
        public List<double> listShiftdata = new List<double>();

        private List<double> listHigh = new List<double>();
        private List<double> listLow = new List<double>();

        public Pen pen1 = new Pen(Color.GreenYellow);

        public FRAMA()
        {

        }

        /// <summary>
        /// Copies the settings and pen color into m; computed lists are not copied.
        /// </summary>
        public void ClonePara(FRAMA m)
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;

            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;

            m.ktype = this.ktype;
        }

        public override string GetName()
        {
            return "鐪熷疄‧搴疯矾姣攡" + nDays.ToString() + "(鍔ㄤ綔)";
        }

        /// <summary>
        /// Writes type name, display name, nDays, pen color, the three term values and ktype, one
        /// per line. ReadPara skips the first two of these lines and ReadPara2 skips one.
        /// </summary>
        public override void SavePara(System.IO.StreamWriter fs)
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

        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());

            ktype = (KType)System.Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());

            ktype = (KType)System.Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
            {                                                       // 指令 if
                return;
            }
            listData.Clear();

            List<double> h = stock.dataHigh;
            List<double> l = stock.dataLow;
            List<double> kl = stock.dataClose;


            List<double> ListH = new List<double>();                // 表列
            List<double> ListL = new List<double>();

            for (int i = 0; i < kl.Count; i++)
            {                                                       // 指令 for
                ListH.Add(h[i]);
                ListL.Add(l[i]);


                if (ListH.Count == nDays)
                {
                    double maxh = Tool.FindMax(ListH);
                    double minl = Tool.FindMin(ListL);

                    // Price range of the whole window per bar; together with the two half-window
                    // ranges it feeds the fractal dimension.
                    double D = (maxh - minl) / nDays;

                    // With nDays = 16, MidPosition = 7 and both half-ranges are divided by 8.
                    int MidPosition = (nDays / 2) - 1;

                    // Ranges of the first half (indices 0 to MidPosition) and of the second half,
                    // each divided by its own bar count.
                    maxh = Tool.FindMax(ListH, 0, MidPosition);
                    minl = Tool.FindMin(ListL, 0, MidPosition);
                    double height1 = (maxh - minl) / (MidPosition + 1);

                    maxh = Tool.FindMax(ListH, MidPosition + 1, nDays - 1);
                    minl = Tool.FindMin(ListL, MidPosition + 1, nDays - 1);
                    double height2 = (maxh - minl) / (nDays - MidPosition - 1);

                    double D2 = 0.0;
                    double Alpha = 0.0;


                    // A zero range in either half or in the whole window would make a log
                    // undefined. In that case Alpha stays 0 and the average repeats its previous
                    // value.
                    if (height1 > 0.0 && height2 > 0.0 && D > 0.0)
                    {
                        // D2 is the base-2 log of (height1 + height2) / D.
                        D2 = (Math.Log(height1 + height2) - Math.Log(D)) / Math.Log(2.0d);
                        // Maps the dimension to a smoothing weight. D2 = 1 gives Alpha = 1, so the
                        // average equals the close, while D2 = 2 gives about exp(-4.6) ≈ 0.01, so
                        // the average barely moves.
                        Alpha = Math.Exp(-4.6 * (D2 - 1));
                        // don't get lower than 0.01 which could sometimes happen on non smooth data (exterme gaps)
                        if (Alpha < 0.01)
                        {
                            Alpha = 0.01;
                        }

                        // make sure we don't get bigger than 1 either in case of weird data errors
                        if (Alpha > 1.0)
                        {
                            Alpha = 1.0;
                        }
                    }

                    // Exponential blend of this close with the previous entry; for the first full
                    // window, that entry is the raw close of the prior bar.
                    double frama = Alpha * kl[i] + (1 - Alpha) * listData[listData.Count - 1];
                    listData.Add(frama);

                    ListH.RemoveAt(0);
                    ListL.RemoveAt(0);

                }
                else
                {
                    // Until the window fills, the average is just the close, keeping one entry per
                    // bar.
                    listData.Add(kl[i]);
                }
            }
            FindPOI();
            stock.dataPOI = dataPOI;
        }

        public override void Draw(Convertor convertor, Graphics g, int start, int end,
            Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps end to the last computed index and needs at least two points. Segments are
            // spread evenly from the left to the right edge of map.
            end = Math.Min(end, listData.Count - 1);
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
            float y1 = convertor.Value2Pix(listData[start]);

            for (int i = 1; i < cntk; i++)
            {
                float x2 = map.Left + i * ((float)width / (float)(cntk - 1));        // => x2 = X坐标 + i * (float)width / (float)(cntk - 1)
                float y2 = convertor.Value2Pix(listData[start + i]);
                g.DrawLine(pen1, x1, y1, x2, y2);

                x1 = x2;
                y1 = y2;

            }
        }

        public override DialogResult ShowParaMeterDialog()
        {
            frmFRAMADialog frm = new frmFRAMADialog();

            frm.indicator = this;

            DialogResult result = frm.ShowDialog();
            return result;
        }


        /// <summary>
        /// Stores +i when the close moves above the average from strictly below, and -i when it
        /// moves below from strictly above; starting at nDays keeps i-1 inside the list.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            for (int i = nDays; i < listData.Count; i++)
            {
                if (stock.dataClose[i] > listData[i] && stock.dataClose[i - 1] < listData[i - 1])
                {
                    dataPOI.Add(i);
                }
                else if (stock.dataClose[i] < listData[i] && stock.dataClose[i - 1] > listData[i - 1])
                {
                    dataPOI.Add(-i);
                }
            }
        }

    }

}
