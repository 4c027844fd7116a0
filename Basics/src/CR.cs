/*
 * Computes and draws a ratio indicator over a stock's bars. CalculateALL turns the stock's high
 * and low series and a MedianPriceHL series into one value per bar, then builds four smoothed and
 * shifted copies using the periods M1 to M4. Draw renders the main series first and the four
 * copies after it. SavePara, ReadPara and ReadPara2 store the settings as one value per line, so
 * all three must keep the same field order. The settings dialog is handed this instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    public class CR : IndicatorObject
    {
        /// <summary>
        /// Returns the tag that SavePara writes as its first line and that ReadPara and ReadPara2
        /// skip when loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTypeName() { return "CR"; }

        /// <summary>
        /// Main series after CalculateALL, one entry per bar of the price data: 100 for bar 0 and
        /// for every bar before the window holds nDays values.
        /// </summary>
        public List<double> listdata = new List<double>();

        /// <summary>
        /// Each holds the result of Tool.Average over listdata with period M1 to M4, then passed
        /// through Tool.Shift; all four are rebuilt on every CalculateALL.
        /// </summary>
        public List<double> listMA1 = new List<double>();
        public List<double> listMA2 = new List<double>();
        public List<double> listMA3 = new List<double>();
        public List<double> listMA4 = new List<double>();

        /// <summary>
        /// pen1 draws listdata, and pen2 to pen5 draw listMA1 to listMA4 in that order.
        /// </summary>
        public Pen pen1 = new Pen(Color.White);
        public Pen pen2 = new Pen(Color.Yellow);
        public Pen pen3 = new Pen(Color.Magenta);
        public Pen pen4 = new Pen(Color.Lime);
        public Pen pen5 = new Pen(Color.Gray);

        /// <summary>
        /// Written and read back by SavePara and ReadPara as the two numbers just before ktype.
        /// </summary>
        public double buyValue = 100;
        public double sellValue = -100;
        /// <summary>
        /// Averaging periods for the four extra lines; each period also sets that line's shift in
        /// CalculateALL.
        /// </summary>
        public int M1 = 10;
        public int M2 = 20;
        public int M3 = 40;
        public int M4 = 62;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CR()
        {
        }

        /// <summary>
        /// Copies colours into m's own Pen objects, so no pen is shared between the two indicators;
        /// buyValue, sellValue and the computed lists are not copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClonePara(CR m)
        {
            m.nDays = this.nDays;
            m.M1 = this.M1;
            m.M2 = this.M2;
            m.M3 = this.M3;
            m.M4 = this.M4;
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.pen3.Color = this.pen3.Color;
            m.pen4.Color = this.pen4.Color;
            m.pen5.Color = this.pen5.Color;
            m.ktype = this.ktype;
        }


        /// <summary>
        /// With nDays 26 and the default periods this gives "CR(26)M1:10  M2:20  M3:40  M4:62";
        /// Draw uses it as the label, and SavePara writes it as the second line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            string val = "CR(" + nDays + ")" + "M1:" + M1 + "  " + "M2:" + M2 + "  " + "M3:" + M3 + "  " + "M4:" + M4;
            return val;
        }

        /// <summary>
        /// Writes 15 lines in a fixed order that ReadPara reads back, so adding a field means
        /// changing all three persistence methods together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SavePara(System.IO.StreamWriter fs)
        {
            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(M1.ToString());
            fs.WriteLine(M2.ToString());
            fs.WriteLine(M3.ToString());
            fs.WriteLine(M4.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(Color2String(pen3.Color));
            fs.WriteLine(Color2String(pen4.Color));
            fs.WriteLine(Color2String(pen5.Color));
            fs.WriteLine(buyValue.ToString());
            fs.WriteLine(sellValue.ToString());
            fs.WriteLine(ktype.ToString());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine();	// 读取Type
            fs.ReadLine();	// 读取Name

            // A missing or malformed line makes Parse throw, and the fields already read by then
            // stay changed.
            nDays = int.Parse(fs.ReadLine());
            M1 = int.Parse(fs.ReadLine());
            M2 = int.Parse(fs.ReadLine());
            M3 = int.Parse(fs.ReadLine());
            M4 = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            pen4.Color = String2Color(fs.ReadLine());
            pen5.Color = String2Color(fs.ReadLine());

            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());
            ktype = (myStockLib.KType)Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }


        /// <summary>
        /// Same as ReadPara, but for a layout that has no name line after the type line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();	// 读取Type

            nDays = int.Parse(fs.ReadLine());
            M1 = int.Parse(fs.ReadLine());
            M2 = int.Parse(fs.ReadLine());
            M3 = int.Parse(fs.ReadLine());
            M4 = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            pen3.Color = String2Color(fs.ReadLine());
            pen4.Color = String2Color(fs.ReadLine());
            pen5.Color = String2Color(fs.ReadLine());

            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());
            ktype = (myStockLib.KType)Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateALL()
        {
            // Without a stock or close prices it returns early, and the lists keep their previous
            // contents.
            if (stock == null || stock.dataClose.Count == 0) return;

            listdata.Clear();
            listMA1.Clear();
            listMA2.Clear();
            listMA3.Clear();
            listMA4.Clear();

            // Read at i - 1, so each bar is measured against the previous bar's value of this
            // series.
            List<double> data = GetTargetDataList(TargetData.MedianPriceHL);
            List<double> dataHigh = stock.dataHigh;
            List<double> dataLow = stock.dataLow;
            List<double> hh = new List<double>();
            List<double> ll = new List<double>();

            // Seeds bar 0, which has no previous value, so that listdata stays aligned with the
            // bars.
            listdata.Add(100);
            for (int i = 1; i < data.Count; i++)
            {
                // Upward reach above the previous value and downward reach below it, each floored
                // at 0.
                hh.Add(Math.Max(0, dataHigh[i] - data[i - 1]));
                ll.Add(Math.Max(0, data[i - 1] - dataLow[i]));
                // Once the window holds nDays entries, the ratio is taken and the oldest entry is
                // dropped, keeping the window at nDays. With nDays 3, the first ratio lands at i =
                // 3: sums of 6 up and 4 down give 150. A zero down sum yields Infinity, or NaN
                // when both sums are 0. With nDays of 0 or less this test never matches, so every
                // bar stays 100.
                if (hh.Count == nDays)
                {
                    double h = Tool.CalSum(hh);
                    double l = Tool.CalSum(ll);
                    double val = h / l * 100;
                    listdata.Add(val);
                    hh.RemoveAt(0);
                    ll.RemoveAt(0);
                }
                else
                {
                    listdata.Add(100);
                }
            }

            listMA1 = Tool.Average(M1, listdata);
            listMA2 = Tool.Average(M2, listdata);
            listMA3 = Tool.Average(M3, listdata);
            listMA4 = Tool.Average(M4, listdata);
            // Shift is 1 + (int)(M / 2.5): 10 gives 5, 20 gives 9, 40 gives 17, and 62 gives 25
            // because 24.8 is truncated to 24.
            listMA1 = Tool.Shift(1 + (int)(M1 / 2.5), listMA1);
            listMA2 = Tool.Shift(1 + (int)(M2 / 2.5), listMA2);
            listMA3 = Tool.Shift(1 + (int)(M3 / 2.5), listMA3);
            listMA4 = Tool.Shift(1 + (int)(M4 / 2.5), listMA4);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindPOI()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            double min = 0, max = 0;
            // The main series is drawn first, and min and max are passed to it by ref; the four
            // average lines then receive those same values, so this call must stay first.
            DrawIndex(g0, start, end, map, listdata, DrawType.line, pen1, Pens.White, font, this.GetName(), true, ref min, ref max);
            DrawIndex(g0, start, end, map, listMA1, pen2, Pens.White, font, "", min, max, false, 0, 0, false);
            DrawIndex(g0, start, end, map, listMA2, pen3, Pens.White, font, "", min, max, false, 0, 0, false);
            DrawIndex(g0, start, end, map, listMA3, pen4, Pens.White, font, "", min, max, false, 0, 0, false);
            DrawIndex(g0, start, end, map, listMA4, pen5, Pens.White, font, "", min, max, false, 0, 0, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog()
        {
            // The dialog gets this instance before it opens modally, and its result is passed back
            // to the caller.
            frmCRDialog dlg = new frmCRDialog();
            dlg.indicator = this;
            DialogResult result = dlg.ShowDialog();
            return result;
        }
    }
}
