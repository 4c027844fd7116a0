/*
 * Measures trend direction over a sliding window of nDays target values with RAT2. RAT2 scores a
 * window from -1 when it falls steadily to +1 when it rises steadily. Crossings of buyValue and
 * sellValue become alternating buy and sell points. CalculateALL fills listData and then calls
 * FindPOI, and Draw plots listData on a fixed -1 to 1 scale. Parameters are saved one per line,
 * and both read methods expect SavePara's order.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using myStockLib;
using System.Runtime.CompilerServices;
namespace Basics {
    public class ReverseArrangementTest : IndicatorObject {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTypeName() {
            
string GetTypeName = "ReverseArrangementTest";
return GetTypeName;
}
        public List<double> listData = new List<double>();


        public Pen pen1 = new Pen(Color.Yellow);

        public double buyValue = 0.2;
        public double sellValue = 0.2;
        /// <summary>
        /// This nDays is a double: the read methods assign parsed integers to it, and FindPOI
        /// truncates it to an int start index.
        /// </summary>
        public double nDays = 50;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReverseArrangementTest() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClonePara(ReverseArrangementTest m) {
            // Copies settings only, and sets the target's own pen colour instead of sharing the
            // Pen.
            m.nDays = this.nDays;
            m.sellValue = this.sellValue;
            m.buyValue = this.buyValue;
            m.pen1.Color = this.pen1.Color;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SavePara(StreamWriter fs) {
            // Writes ten lines; ReadPara skips the first two and parses the rest in order.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(buyValue.ToString());
            fs.WriteLine(sellValue.ToString());

            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara(StreamReader fs) {
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara2(StreamReader fs) {
            // Skips one leading line instead of two, then reads the same eight values as ReadPara.
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName() {
            
string GetName = "ReverseArrangementTest_Day:" + nDays.ToString() + "_買入:" + buyValue.ToString() + "_賣出:" + sellValue.ToString() + "_";
return GetName;
}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateALL() {
            if (stock == null || stock.dataClose.Count == 0) return;
            listData.Clear();
            List<double> list_target_data = GetTargetDataList();

            List<double> subListData = new List<double>();

            for (int i = 0; i < list_target_data.Count; i++) {
                subListData.Add(list_target_data[i]);
                // Once the window holds nDays values it is scored and its oldest value is dropped,
                // so each later index scores a window of the same size; earlier indexes get 0.
                // With nDays of 1 or less, a one-value window is scored, and RAT2 then returns 0 /
                // 0, which is NaN.
                if (subListData.Count >= nDays) {
                    listData.Add(RAT2(subListData));
                    subListData.RemoveAt(0);
                }
                else {
                    listData.Add(0);
                }
            }

            FindPOI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end,
            Rectangle map, Font font) {
            // The range is fixed at -1 to 1, the full span RAT2 can return, with lines drawn at
            // 0.2 and -0.2.
            DrawIndex(g0, start, end, map, listData, pen1, Pens.White,
                font, GetName(),
                -1, 1, true, 0.2, -0.2, true);
            if (this.IsDrawPOI == true) {
                DrawPOI(g0, font, start, end, map, listData, -1, 1);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog() {
            frmReverseArrangementTestDialog frm = new frmReverseArrangementTestDialog();
            frm.indicator = this;
            DialogResult f = frm.ShowDialog();
            return f;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RAT(List<double> Data) {
            int Ad = 0;
            // Sums the sign of later minus earlier over every pair of values. Example: 3, 1, 2
            // gives -1 - 1 + 1 = -1 over 3 pairs, about -0.33.
            for (int i = 0; i < Data.Count - 1; i++) {
                for (int j = 1; j < Data.Count - i; j++)
                    Ad += System.Math.Sign(Data[i + j] - Data[i]);
            }
            // Divides by the pair count n(n-1)/2; the 2.0 keeps the division in floating point,
            // and fewer than two values give 0 / 0, which is NaN.
            double RATRes = Ad / (Data.Count * (Data.Count - 1) / 2.0);
            return RATRes;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RAT2(List<double> Data) {
            double A = 0;
            double B = 0;
            // Weights each pair by the size of its log change, so A / B lies between -1 and 1. A
            // is the net sum and B the sum of absolute values. Example: 10, 20, 10 gives ln 2 + ln
            // 1 + ln 0.5 = 0 over about 1.39, so 0. Values must be positive for the logarithm to
            // be defined.
            for (int i = 0; i < Data.Count - 1; i++) {
                for (int j = 1; j < Data.Count - i; j++) {
                    A += System.Math.Log(Data[i + j] / Data[i]);
                    B += System.Math.Abs(System.Math.Log(Data[i + j] / Data[i]));
                }
            }
            double RATRes = A / B;
            return RATRes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindPOI() {

            dataPOI.Clear();
            // Starts at the truncated nDays, so listData[i - 1] is at the earliest the first
            // scored window.
            for (int i = (int)nDays; i < listData.Count; i++) {
                // Buys are +i and sells -i, each added only when its sign differs from the last
                // entry, and the else lets one index give at most one point. With the defaults
                // both levels are 0.2, so rising through 0.2 buys and falling back below it sells.
                if ((listData[i] > buyValue) && (listData[i - 1] <= buyValue)) {
                    if (dataPOI.Count == 0) dataPOI.Add(i);
                    else if (dataPOI[dataPOI.Count - 1] < 0) { dataPOI.Add(i); }
                }
                else if ((listData[i] < sellValue) && (listData[i - 1] >= sellValue)) {
                    if (dataPOI.Count == 0) dataPOI.Add(-i);
                    else if (dataPOI[dataPOI.Count - 1] > 0) { dataPOI.Add(-i); }
                }

            }

        }
    }
}
