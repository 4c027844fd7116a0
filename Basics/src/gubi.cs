/*
 * Builds two bundles of six Tool.EMA lines, one fast and one slow, over the stock's target series,
 * draws them, and marks bars where both bundles are fully stacked. CalculateALL rebuilds all
 * twelve lists from GetTargetDataList. It then calls FindPOI, which scans the lists and stores
 * signed bar indexes in dataPOI, and hands that result to the stock. Draw reads the same lists, so
 * it draws nothing until CalculateALL has filled them. SavePara, ReadPara and ReadPara2 share one
 * line-per-value layout, and ClonePara copies the same settings to another instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using myStockLib;
using System.IO;
using System.Windows.Forms;


namespace Basics
{
    /// <summary>
    /// Indicator with six fast and six slow periods, each turned into its own line.
    /// </summary>
    public class GUBI : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "GUBI";
        }
        /// <summary>
        /// Slow bundle, one list per ndaySlow period; CalculateALL replaces these list objects
        /// rather than filling them, and FindPOI compares index i with stock.dataClose[i], so index
        /// i is treated as bar i.
        /// </summary>
        public List<double> listSlow1 = new List<double>();
        public List<double> listSlow2 = new List<double>();
        public List<double> listSlow3 = new List<double>();
        public List<double> listSlow4 = new List<double>();
        public List<double> listSlow5 = new List<double>();
        public List<double> listSlow6 = new List<double>();

        /// <summary>
        /// Fast bundle, one list per ndayFast period, built and indexed the same way as the slow
        /// lists.
        /// </summary>
        public List<double> listFast1 = new List<double>();
        public List<double> listFast2 = new List<double>();
        public List<double> listFast3 = new List<double>();
        public List<double> listFast4 = new List<double>();
        public List<double> listFast5 = new List<double>();
        public List<double> listFast6 = new List<double>();

        /// <summary>
        /// pen1 draws all six fast lines and pen2 all six slow lines; only their colors are saved
        /// and cloned.
        /// </summary>
        public Pen pen1 = new Pen(Color.Red);
        public Pen pen2 = new Pen(Color.Blue);

        /// <summary>
        /// The defaults keep every slow period above every fast one. The stacking tests in FindPOI
        /// compare lines by number, so slow1 is expected to be the shortest slow period and fast1
        /// the shortest fast period.
        /// </summary>
        public int ndaySlow1 = 30;
        public int ndaySlow2 = 35;
        public int ndaySlow3 = 40;
        public int ndaySlow4 = 45;
        public int ndaySlow5 = 50;
        public int ndaySlow6 = 60;

        public int ndayFast1 = 3;
        public int ndayFast2 = 5;
        public int ndayFast3 = 8;
        public int ndayFast4 = 10;
        public int ndayFast5 = 12;
        public int ndayFast6 = 15;


        public GUBI()
        {

        }
        /// <summary>
        /// Copies periods, pen colors and ktype into m, but not the computed lists. Colors are set
        /// on m's own pens, so the two instances never share a Pen object.
        /// </summary>
        public void ClonePara(GUBI m)
        {
            m.ndayFast1=ndayFast1;
            m.ndayFast2 = ndayFast2;
            m.ndayFast3 = ndayFast3;
            m.ndayFast4 = ndayFast4;
            m.ndayFast5 = ndayFast5;
            m.ndayFast6 = ndayFast6;

            m.ndaySlow1 = ndaySlow1;
            m.ndaySlow2 = ndaySlow2;
            m.ndaySlow3 = ndaySlow3;
            m.ndaySlow4 = ndaySlow4;
            m.ndaySlow5 = ndaySlow5;
            m.ndaySlow6 = ndaySlow6;

            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.ktype = this.ktype;
        }
        /// <summary>
        /// The label is built from the inherited nDays, not from any of the twelve periods.
        /// </summary>
        public override string GetName()
        {
            return "GU/BI¾ùÏß("+nDays.ToString()+")";
        }

        /// <summary>
        /// Writes one value per line: type, name, fast1 to fast6, slow1 to slow6, pen1 color, pen2
        /// color, ktype. ReadPara and ReadPara2 read back in exactly this order, so any change here
        /// must be mirrored in both.
        /// </summary>
        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());

            fs.WriteLine(ndayFast1.ToString());
            fs.WriteLine(ndayFast2.ToString());
            fs.WriteLine(ndayFast3.ToString());
            fs.WriteLine(ndayFast4.ToString());
            fs.WriteLine(ndayFast5.ToString());
            fs.WriteLine(ndayFast6.ToString());
            fs.WriteLine(ndaySlow1.ToString());
            fs.WriteLine(ndaySlow2.ToString());
            fs.WriteLine(ndaySlow3.ToString());
            fs.WriteLine(ndaySlow4.ToString());
            fs.WriteLine(ndaySlow5.ToString());
            fs.WriteLine(ndaySlow6.ToString());

            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(ktype.ToString());
        }
        /// <summary>
        /// Skips the type and name lines, then parses the rest in SavePara's order; a missing or
        /// non-numeric line makes int.Parse or Enum.Parse throw.
        /// </summary>
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine(); //ref of type
            fs.ReadLine(); //ref of name

            ndayFast1 = int.Parse(fs.ReadLine());
            ndayFast2 = int.Parse(fs.ReadLine());
            ndayFast3 = int.Parse(fs.ReadLine());
            ndayFast4 = int.Parse(fs.ReadLine());
            ndayFast5 = int.Parse(fs.ReadLine());
            ndayFast6 = int.Parse(fs.ReadLine());
            ndaySlow1 = int.Parse(fs.ReadLine());
            ndaySlow2 = int.Parse(fs.ReadLine());
            ndaySlow3 = int.Parse(fs.ReadLine());
            ndaySlow4 = int.Parse(fs.ReadLine());
            ndaySlow5 = int.Parse(fs.ReadLine());
            ndaySlow6 = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        /// <summary>
        /// Same as ReadPara, but skips only the name line, so the stream must already be past the
        /// type line.
        /// </summary>
        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine(); //ref of name

            ndayFast1 = int.Parse(fs.ReadLine());
            ndayFast2 = int.Parse(fs.ReadLine());
            ndayFast3 = int.Parse(fs.ReadLine());
            ndayFast4 = int.Parse(fs.ReadLine());
            ndayFast5 = int.Parse(fs.ReadLine());
            ndayFast6 = int.Parse(fs.ReadLine());
            ndaySlow1 = int.Parse(fs.ReadLine());
            ndaySlow2 = int.Parse(fs.ReadLine());
            ndaySlow3 = int.Parse(fs.ReadLine());
            ndaySlow4 = int.Parse(fs.ReadLine());
            ndaySlow5 = int.Parse(fs.ReadLine());
            ndaySlow6 = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());

            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// With no stock or no closing prices, the previous lists and dataPOI are left unchanged.
        /// </summary>
        public override void CalculateALL()
        {
            if (stock == null|| stock.dataClose.Count == 0)
                return;

            {
                listSlow1.Clear();
                listSlow2.Clear();
                listSlow3.Clear();
                listSlow4.Clear();
                listSlow5.Clear();
                listSlow6.Clear();

                listFast1.Clear();
                listFast2.Clear();
                listFast3.Clear();
                listFast4.Clear();
                listFast5.Clear();
                listFast6.Clear();

                // All twelve lines are computed from the one target series, which keeps their
                // indexes aligned for FindPOI and Draw.
                List<double> targetData = GetTargetDataList();
                listSlow1 = Tool.EMA(ndaySlow1, targetData);
                listSlow2 = Tool.EMA(ndaySlow2, targetData);
                listSlow3 = Tool.EMA(ndaySlow3, targetData);
                listSlow4 = Tool.EMA(ndaySlow4, targetData);
                listSlow5 = Tool.EMA(ndaySlow5, targetData);
                listSlow6 = Tool.EMA(ndaySlow6, targetData);
                listFast1 = Tool.EMA(ndayFast1, targetData);
                listFast2 = Tool.EMA(ndayFast2, targetData);
                listFast3 = Tool.EMA(ndayFast3, targetData);
                listFast4 = Tool.EMA(ndayFast4, targetData);
                listFast5 = Tool.EMA(ndayFast5, targetData);
                listFast6 = Tool.EMA(ndayFast6, targetData);
                // FindPOI must run after every list is rebuilt, because it reads all twelve at
                // indexes i, i-1 and i-2.
                FindPOI();

                stock.dataPOI = dataPOI;
            }

        }
        
        /// <summary>
        /// Draws the fast bundle first, then the slow bundle, over bars start to end, using the
        /// convertor for the y values.
        /// </summary>
        public override void Draw(Convertor convertor, Graphics g, int start, int end, Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            // Clamps end to the last computed bar; with empty lists end becomes -1 and the next
            // check returns. The slow lists are indexed over the same range, so they must be at
            // least as long as listFast1.
            end = Math.Min(end, listFast1.Count - 1);

            int num = end - start + 1;
            // At least two points are needed to draw one segment.
            if (num < 2)
                return;
            int widthAll = map.Width;
            int heightAll = map.Height;

            float maxMinusMin = (float)Math.Max(0.1, max - min);
            float realheight = map.Height - xLabelHeight;

            // draw fast
            float x1 = map.Left;
            float y1 = (float)convertor.Value2Pix(listFast1[start]);
            float y2 = (float)convertor.Value2Pix(listFast2[start]);
            float y3 = (float)convertor.Value2Pix(listFast3[start]);
            float y4 = (float)convertor.Value2Pix(listFast4[start]);
            float y5 = (float)convertor.Value2Pix(listFast5[start]);
            float y6 = (float)convertor.Value2Pix(listFast6[start]);

            for (int i = 1; i < num; i++)
            {
                // Points are spread evenly over the full width: for start 10, end 19 and width
                // 900, num is 10 and each step is 900/9 = 100 pixels, so the last point lands at
                // map.Left + 900.
                float x2 = (map.Left + i * ((float)widthAll / (float)(num - 1)));
                float z1 = (float)convertor.Value2Pix(listFast1[start + i]);
                float z2 = (float)convertor.Value2Pix(listFast2[start + i]);
                float z3 = (float)convertor.Value2Pix(listFast3[start + i]);
                float z4 = (float)convertor.Value2Pix(listFast4[start + i]);
                float z5 = (float)convertor.Value2Pix(listFast5[start + i]);
                float z6 = (float)convertor.Value2Pix(listFast6[start + i]);

                // Each segment joins the previous bar's point to the current one, then the current
                // point becomes the previous one.
                g.DrawLine(pen1, x1, y1, x2, z1);
                g.DrawLine(pen1, x1, y2, x2, z2);
                g.DrawLine(pen1, x1, y3, x2, z3);
                g.DrawLine(pen1, x1, y4, x2, z4);
                g.DrawLine(pen1, x1, y5, x2, z5);
                g.DrawLine(pen1, x1, y6, x2, z6);

                x1 = x2;
                y1 = z1;
                y2 = z2;
                y3 = z3;
                y4 = z4;
                y5 = z5;
                y6 = z6;
            }

            // Restarts at the left edge for the slow bundle.
            x1 = map.Left;
            y1 = (float)convertor.Value2Pix(listSlow1[start]);
            y2 = (float)convertor.Value2Pix(listSlow2[start]);
            y3 = (float)convertor.Value2Pix(listSlow3[start]);
            y4 = (float)convertor.Value2Pix(listSlow4[start]);
            y5 = (float)convertor.Value2Pix(listSlow5[start]);
            y6 = (float)convertor.Value2Pix(listSlow6[start]);

            for (int i = 1; i < num; i++)
            {
                float x2 = (map.Left + i * ((float)widthAll / (float)(num - 1)));
                float z1 = (float)convertor.Value2Pix(listSlow1[start + i]);
                float z2 = (float)convertor.Value2Pix(listSlow2[start + i]);
                float z3 = (float)convertor.Value2Pix(listSlow3[start + i]);
                float z4 = (float)convertor.Value2Pix(listSlow4[start + i]);
                float z5 = (float)convertor.Value2Pix(listSlow5[start + i]);
                float z6 = (float)convertor.Value2Pix(listSlow6[start + i]);

                g.DrawLine(pen2, x1, y1, x2, z1);
                g.DrawLine(pen2, x1, y2, x2, z2);
                g.DrawLine(pen2, x1, y3, x2, z3);
                g.DrawLine(pen2, x1, y4, x2, z4);
                g.DrawLine(pen2, x1, y5, x2, z5);
                g.DrawLine(pen2, x1, y6, x2, z6);

                x1 = x2;
                y1 = z1;
                y2 = z2;
                y3 = z3;
                y4 = z4;
                y5 = z5;
                y6 = z6;
            }

             // Recomputes dataPOI from the current lists on every draw.
             FindPOI();
        }


        /// <summary>
        /// Opens the parameter dialog bound to this instance and returns its result.
        /// </summary>
        public override DialogResult ShowParaMeterDialog()
        {
            frmGUBIDialog f = new frmGUBIDialog();
            f.indicator = this;
            DialogResult ret = f.ShowDialog();
            return ret;
        }

        /// <summary>
        /// Rebuilds dataPOI: a positive i marks an up-stacked bar and -i marks a down-stacked bar.
        /// Because i starts at 2, the sign is never ambiguous. A bar that meets several conditions
        /// is added once for each match.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();

            bool maxStopLoss;
            // Starts at 2 because each bar also reads the two bars before it.
            for (int i = 2; i < listSlow1.Count; ++i)
            {
                // When applyMaxStopLossBasedExit reports true for bar i, the bar is skipped and
                // none of the conditions is tested.
                maxStopLoss = applyMaxStopLossBasedExit(i, 10, -0.1);
                if (maxStopLoss) { continue; }

                double s1 = listSlow1[i];
                double s2 = listSlow2[i];
                double s3 = listSlow3[i];
                double s4 = listSlow4[i];
                double s5 = listSlow5[i];
                double s6 = listSlow6[i];
                double f1 = listFast1[i];
                double f2 = listFast2[i];
                double f3 = listFast3[i];
                double f4 = listFast4[i];
                double f5 = listFast5[i];
                double f6 = listFast6[i];

                double f1b = listFast1[i - 1];
                double f2b = listFast2[i - 1];
                double f3b = listFast2[i - 1];
                double f4b = listFast2[i - 1];
                double f5b = listFast2[i - 1];
                double f6b = listFast2[i - 1];

                double s1b = listSlow1[i - 1];
                double s2b = listSlow2[i - 1];
                double s3b = listSlow3[i - 1];
                double s4b = listSlow4[i - 1];
                double s5b = listSlow5[i - 1];
                double s6b = listSlow6[i - 1];

                double f1t = listFast1[i - 2];
                double f2t = listFast2[i - 2];
                double f3t = listFast3[i - 2];
                double f4t = listFast4[i - 2];
                double f5t = listFast5[i - 2];
                double f6t = listFast6[i - 2];

                double s1t = listSlow1[i - 2];
                double s2t = listSlow2[i - 2];
                double s3t = listSlow3[i - 2];
                double s4t = listSlow4[i - 2];
                double s5t = listSlow5[i - 2];
                double s6t = listSlow6[i - 2];

                // Up case: the slow lines are strictly descending from slow1 to slow6, the fast
                // lines are strictly descending from fast1 to fast6, and the lowest fast line is
                // above the highest slow line. The close must also be at or below fast3.
                if (s1 > s2 && s2 > s3 && s3 > s4 && s4 > s5 && s5 > s6 && f6 > s1 && f1 > f2 && f2 > f3 && f3 > f4 && f4 > f5 && f5 > f6
                    && f3 >= stock.dataClose[i]
                    )
                {
                    dataPOI.Add(i);
                }

                // Same up stacking, but fast1 was below fast2 on the previous bar, so fast1 has
                // just moved above it.
                if (s1 > s2 && s2 > s3 && s3 > s4 && s4 > s5 && s5 > s6 && f6 > s1 && f1 > f2 && f1b < f2b && f2 > f3 && f3 > f4 && f4 > f5
                    && f5 > f6
                    )
                {
                    dataPOI.Add(i);
                }

                // Same up stacking, where fast1 equaled fast2 on the previous bar and was below it
                // two bars back.
                if (s1 > s2 && s2 > s3 && s3 > s4 && s4 > s5 && s5 > s6 && f6 > s1 && f1 > f2 && f1b == f2b && f1t < f2t && f2 > f3 && f3 > f4 && f4 > f5
                    && f5 > f6
                    )
                {
                    dataPOI.Add(i);
                }

                // Mirror of the first up case: every order is reversed, and the close must be at
                // or above fast3.
                if (s1 < s2 && s2 < s3 && s3 < s4 && s4 < s5 && s5 < s6 && f6 < s1 && f1 < f2 && f2 < f3 && f3 < f4 && f4 < f5 && f5 < f6
                    && f3 <= stock.dataClose[i]
                    )
                {
                    dataPOI.Add(-i);
                }

                // Down stacking where fast1 was above fast2 on the previous bar.
                if (s1 < s2 && s2 < s3 && s3 < s4 && s4 < s5 && s5 < s6 && f6 < s1 && f1 < f2 && f1b > f2b && f2 < f3 && f3 < f4 && f4 < f5
                    && f5 < f6
                    )
                {
                    dataPOI.Add(-i);
                }

                // Down stacking where fast1 equaled fast2 on the previous bar and was above it two
                // bars back.
                if (s1 < s2 && s2 < s3 && s3 < s4 && s4 < s5 && s5 < s6 && f6 < s1 && f1 < f2 && f1b == f2b && f1t > f2t && f2 < f3 && f3 < f4 && f4 < f5
                    && f5 < f6
                    )
                {
                    dataPOI.Add(-i);
                }
            }
        }
    }
}
