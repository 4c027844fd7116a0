/*
 * Computes the KDJ stochastic indicator over a stock's close, high and low series and draws its
 * three lines. CalculateALL fills listK, listD and listJ from a sliding window of nDays bars, then
 * calls FindPOI, which records threshold crossings of K into dataPOI for Draw to mark. SavePara
 * writes the settings one per line, and ReadPara and ReadPara2 read them back in the same order,
 * so the three must change together. ClonePara copies settings but not computed values, so a copy
 * needs its own CalculateALL.
 */
using System;
using System.Collections.Generic;

using myStockLib;
using System.Windows.Forms;
using System.IO;
using System.Drawing;


namespace Basics
{
    public class KDJ : IndicatorObject
    {
        //暫存指標
        double k;
        double d;
        double j;

        /// <summary>
        /// One entry per close bar, index-aligned with the input series; the first nDays-1 entries
        /// are the placeholder 50.
        /// </summary>
        public List<double> listK = new List<double>();
        public List<double> listD = new List<double>();
        public List<double> listJ = new List<double>();

        public Pen pen1 = new Pen(Color.White);
        public Pen pen2 = new Pen(Color.Yellow);
        public Pen pen3 = new Pen(Color.Magenta);

        /// <summary>
        /// K crossing above buyvalue is recorded as a positive point, and K crossing below
        /// sellvalue as a negative one.
        /// </summary>
        public double buyvalue = 80;
        public double sellvalue = 20;


        public override string GetTypeName()
        {
            string s = "KDJ";
            return s;
        }

        /// <summary>
        /// 設定前一個k值
        /// </summary>
        double k_1 = 50;
        /// <summary>
        /// Previous K and D, seeded at 50 and reset at the start of each CalculateALL, so
        /// recalculating gives the same results.
        /// </summary>
        double d_1 = 50;
        /// <summary>
        /// 建構函式
        /// </summary>
        public KDJ()
        {
        }

        /// <summary>
        /// 複製參數
        /// </summary>
        /// <param name="m"></param>
        public void ClonePara(KDJ m)
        {
            // Pen colors are copied into the target's own pens rather than sharing Pen objects;
            // lists and smoothing state are not copied.
            m.nDays = this.nDays;
            m.pen1.Color = pen1.Color;
            m.pen2.Color = pen2.Color;
            m.pen3.Color = pen3.Color;
            m.sellvalue = sellvalue;
            m.buyvalue = buyvalue;
            m.Shortterm = Shortterm;
            m.Longterm = Longterm;
            m.Midterm = Midterm;
            m.ktype = this.ktype;
        }

        /// <summary>
        /// 回傳指標名稱
        /// </summary>
        /// <returns>指標名稱</returns>
        public override string GetName()
        {
            string s = "KDJ" + nDays.ToString() + "";
            return s;
        }

        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(Color2String(pen3.Color));
            fs.WriteLine(buyvalue.ToString());
            fs.WriteLine(sellvalue.ToString());
            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        public override void ReadPara(StreamReader fs)
        {
            // Skips the type and name lines that SavePara writes first; the remaining reads follow
            // SavePara's order.
            fs.ReadLine();   //指標種類
            fs.ReadLine();    //指標名稱
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            buyvalue = double.Parse(fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void ReadPara2(StreamReader fs)
        {
            // Expects the type line to have already been consumed, so only the name line is
            // skipped.
            fs.ReadLine();    //指標名稱
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            buyvalue = double.Parse(fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void CalculateALL()
        {
            // With no data the method returns before clearing, so lists from an earlier run stay
            // as they were.
            if (stock == null || stock.dataClose.Count == 0)
            {
                return;
            }

            listK.Clear();
            listD.Clear();
            listJ.Clear();
            k_1 = 50;
            d_1 = 50;

            List<double> list = new List<double>();
            List<double> high = new List<double>();
            List<double> low = new List<double>();
            list.Clear();
            high.Clear();
            low.Clear();
            double min = double.MaxValue;
            double max = double.MinValue;

            List<double> close = GetTargetDataList(TargetData.Close);                   //收盤價
            List<double> hc = GetTargetDataList(TargetData.High);                       //最高價
            List<double> lc = GetTargetDataList(TargetData.Low);                        //最低價

            // The high and low lists are indexed by the close index, so they must be at least as
            // long as close.
            for (int i = 0; i < close.Count; i++)
            {
                list.Add(close[i]);
                high.Add(hc[i]);
                low.Add(lc[i]);

                // The window holds nDays bars, and the oldest is removed after each value, so it
                // slides by one bar. If nDays is zero or less, the count never matches and every
                // entry stays 50.
                if (list.Count == nDays)
                {
                    min = Tool.FindMin(low);
                    max = Tool.FindMax(high);

                    // Stochastic value of the close within the window's low-high range, e.g. close
                    // 15, low 10, high 20 gives 50. A window with no range (high equals low, as in
                    // a halt) has no such value, and K stays where it was.
                    double rsv = max > min ? ((close[i] - min) / (max - min)) * 100 : k_1;
                    // Each value is smoothed with weight 1/3 on the new input. Example: k_1 50,
                    // d_1 50 and rsv 80 give K 60, D 53.33 and J 73.33.
                    k = (2d / 3) * k_1 + ((1d / 3) * rsv);  //k
                    d = (2d / 3) * d_1 + ((1d / 3) * k);  //d
                    j = 3 * k - 2 * d;

                    k_1 = k;
                    d_1 = d;

                    listK.Add(k);
                    listD.Add(d);
                    listJ.Add(j);
                    list.RemoveAt(0);
                    high.RemoveAt(0);
                    low.RemoveAt(0);
                }
                else
                {
                    listK.Add(50);
                    listD.Add(50);
                    listJ.Add(50);
                }
            }
            FindPOI();
        }

        /// <summary>
        /// 繪圖
        /// </summary>
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // All three lines share the -20 to 120 scale; only the D call passes true for the
            // flags that accompany sellvalue and buyvalue.
            DrawIndex(g0, start, end, map, listK, DrawType.line, pen1, Pens.White, font, GetName(), -20, 120, false, 0, 0, false);
            DrawIndex(g0, start, end, map, listD, DrawType.line, pen2, Pens.White, font, "", -20, 120, true, sellvalue, buyvalue, true);
            DrawIndex(g0, start, end, map, listJ, DrawType.line, pen3, Pens.White, font, "", -20, 120, false, sellvalue, buyvalue, false);

            if (IsDrawPOI)
            {
                // Markers are placed along the D line, although FindPOI computes them from K
                // crossings.
                DrawPOI(g0, font, start, end, map, listD, -20, 120);
            }
        }

        /// <summary>
        /// DIALOG視窗
        /// </summary>
        public override DialogResult ShowParaMeterDialog()
        {
            frmKDJDialog f = new frmKDJDialog();
            f.indicator = this;
            DialogResult r = f.ShowDialog();
            return r;
        }

        /// <summary>
        /// 找出交點
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();

            // Starts at nDays so that both i and i-1 index real values rather than the leading
            // placeholders.
            for (int i = nDays; i < listK.Count; i++)
            {

                if (listK[i] > buyvalue && listK[i - 1] <= buyvalue)
                {
                    // Points must alternate: a positive point is added only when the list is empty
                    // or the last point is negative, and a negative point only after a positive
                    // one. Repeated crossings in the same direction are dropped.
                    if (dataPOI.Count == 0)
                    {
                        dataPOI.Add(i);
                    }
                    else
                    {
                        if (dataPOI[dataPOI.Count - 1] < 0)
                        {
                            dataPOI.Add(i);
                        }
                    }
                }
                else if (listK[i] < sellvalue && listK[i - 1] >= sellvalue)
                {
                    if (dataPOI.Count == 0)
                    {
                        dataPOI.Add(-i);
                    }
                    else
                    {
                        if (dataPOI[dataPOI.Count - 1] > 0)
                        {
                            dataPOI.Add(-i);
                        }
                    }
                }
            }
        }
    }
}
