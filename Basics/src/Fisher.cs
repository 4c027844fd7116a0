/*
 * Computes a smoothed Fisher-transform oscillator over a sliding window of the target price
 * series. It also builds a copy of that series shifted by one step and a list of alternating buy
 * and sell points. CalculateALL fills listFisher, then listShiftdata from it, then calls FindPOI,
 * so the points always match the latest series. Draw only reads those lists, so it shows empty or
 * old lines until CalculateALL has run. Parameters are stored one value per line, and SavePara,
 * ReadPara and ReadPara2 must keep the same order.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using myStockLib;
using System.Runtime.CompilerServices;
namespace Basics {
    public class Fisher : IndicatorObject {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTypeName() {
            
string GetTypeName = "Fisher";
return GetTypeName;
}
        public List<double> listFisher = new List<double>();
        public List<double> listShiftdata = new List<double>();

        /// <summary>
        /// Thresholds that FindPOI checks listFisher against; the second DrawIndex call in Draw
        /// also receives them.
        /// </summary>
        public double buyvalue = 3.5;
        public double sellvalue = -3.17;

        public Pen pen1 = new Pen(Color.GreenYellow);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Fisher() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName() {
            
string GetName = "Fisher" + "Day:" + nDays.ToString() + "_買入:";
return GetName;
}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SavePara(StreamWriter fs) {
            // Writes ten lines: the type name, the display name, then the eight values that
            // ReadPara parses back in this same order.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(buyvalue.ToString());
            fs.WriteLine(sellvalue.ToString());

            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara(StreamReader fs) {
            // Skips the type-name and display-name lines that SavePara writes first; a missing or
            // non-numeric line makes the following Parse calls throw.
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            buyvalue = double.Parse(fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());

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
            buyvalue = double.Parse(fs.ReadLine());
            sellvalue = double.Parse(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClonePara(Fisher m) {
            // Copies settings only, not the computed lists; the colour is set on the target's own
            // Pen, so this copy does not share the Pen object.
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.sellvalue = this.sellvalue;
            m.buyvalue = this.buyvalue;

            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }

        private List<double> Low = new List<double>();
        private List<double> High = new List<double>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateALL() {
            if (stock == null || stock.dataClose.Count == 0) return;
            listFisher.Clear();
            List<double> list_target_data = GetTargetDataList();
            List<double> subListData = new List<double>();
            double temp_value = 0;
            for (int i = 0; i < list_target_data.Count; i++) {
                subListData.Add(list_target_data[i]);
                // The window fills to nDays values, is used, and then drops its oldest value, so
                // every later index gets a full window again. Indexes before the first full window
                // get 0. With nDays of 0 or less the count never matches, and every entry is 0.
                if (subListData.Count == nDays) {
                    double H = Tool.FindMax(subListData);
                    double L = Tool.FindMin(subListData);
                    // Scales the close within the window's range to -0.5..0.5, weights it by 0.66
                    // and adds 0.67 of the previous value; a flat window counts as mid-range.
                    // Example: with H 12, L 10, close 12 and previous 0, this gives 0.66 × 0.5 =
                    // 0.33.
                    double valueC2 = 0.66 * (((H - L) == 0 ? 0.5 : (list_target_data[i] - L)/(H - L)) - 0.5) + 0.67 * temp_value;
                    // The clamp keeps 1 + valueC2 and 1 - valueC2 positive, so the logarithm below
                    // stays finite; at 0.999 the log term alone is 0.5 × ln(1999), about 3.8.
                    if (valueC2 > 0.99) valueC2 = 0.999;
                    if (valueC2 < -0.99) valueC2 = -0.999;
                    temp_value = valueC2;
                    // Adds half the previous transform value. When nDays is above 1, the zeros
                    // added before the first full window make this previous value 0 the first
                    // time; with nDays 1 there is none, and 0 stands in.
                    double valueC3 = 0.5 * System.Math.Log((1 + valueC2) / (1 - valueC2)) + 0.5 * (listFisher.Count > 0 ? listFisher[listFisher.Count - 1] : 0);
                    // Continuing the example, 0.33 gives 0.5 × ln(1.33 / 0.67), about 0.34, plus
                    // half the previous Fisher value.
                    listFisher.Add(valueC3);
                    //ln((1+r)÷(1-r))
                    subListData.RemoveAt(0);
                }
                else {
                    listFisher.Add(0);
                }
            }

            listShiftdata.Clear();
            // listShiftdata is replaced by the list that Tool.Shift returns for offset 1, so the
            // Clear above only empties the old list object.
            listShiftdata = Tool.Shift(1, listFisher);

            FindPOI();



        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end,
            Rectangle map, Font font) {
            double max = 0, min = 0;

            // max and min are passed by reference so this call can report the range it used; the
            // shifted line and the points are then drawn with that same range.
            DrawIndex(g0, start, end, map, listFisher, DrawType.line, pen1, Pens.White,
                font, GetName(), true, ref max, ref min);          


            DrawIndex(g0, start, end, map, listShiftdata, Pens.Red, Pens.White,
                font, "", max, min, true, buyvalue, sellvalue, true);

            if (this.IsDrawPOI == true) {
                DrawPOI(g0, font, start, end, map, listFisher, max, min);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog() {
            frmFisherDialog frm = new frmFisherDialog();
            frm.indicator = this;
            DialogResult f = frm.ShowDialog();
            return f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindPOI() {

            dataPOI.Clear();
            // Starts at nDays, so that i - 1 is at the earliest the first computed value and never
            // one of the warm-up zeros.
            for (int i = nDays; i < listFisher.Count; i++) {
                // A buy is stored as +i and a sell as -i, and a new point is added only when its
                // sign differs from the last entry, so buys and sells alternate. Example:
                // crossings up at 20, up at 25 and down at 30 give [20, -30].
                if ((listFisher[i] > buyvalue) && (listFisher[i - 1] <= buyvalue)) {
                    if (dataPOI.Count == 0) dataPOI.Add(i);
                    else if (dataPOI[dataPOI.Count - 1] < 0) { dataPOI.Add(i); }
                }
                if ((listFisher[i] < sellvalue) && (listFisher[i - 1] >= sellvalue)) {
                    if (dataPOI.Count == 0) dataPOI.Add(-i);
                    else if (dataPOI[dataPOI.Count - 1] > 0) { dataPOI.Add(-i); }
                }

            }

        }
    }
}
