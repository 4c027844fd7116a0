/*
 * Computes a relative strength series for nDays with the inherited GetRSI, plus six more for the
 * periods nDays - 3 through nDays + 3 except nDays itself. It then takes buy and sell points from
 * the main series. CalculateALL must run before Draw, which plots the shorter periods with
 * penFast, the longer ones with penSlow and the main line with pen1, all on a fixed 0 to 100
 * scale. Parameters are stored one per line, and SavePara, ReadPara and ReadPara2 share one order.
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
    public class RSI : IndicatorObject {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTypeName() {
            
string GetTypeName = "RSI";
return GetTypeName;
}
        /// <summary>
        /// 相對強弱指數
        /// </summary>
        public List<double> listRsi = new List<double>();
        public List<double> list1 = new List<double>();
        public List<double> list2 = new List<double>();
        public List<double> list3 = new List<double>();
        public List<double> list4 = new List<double>();
        public List<double> list5 = new List<double>();
        public List<double> list6 = new List<double>();
        /// <summary>
        /// Passed to Draw together with listRsi, sellvalue first, as the two threshold values drawn
        /// on that line.
        /// </summary>
        public double buyvalue = 80;
        public double sellvalue = 20;

        public Pen pen1 = new Pen(Color.GreenYellow);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RSI() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName() {
            
string GetName = "RSI" + "Day:" + nDays.ToString() + "_買入:";
return GetName;
}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SavePara(StreamWriter fs) {
            // Writes ten lines, which ReadPara reads back in this order after skipping the first
            // two.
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
            // Reads one fewer leading line than ReadPara, then the same eight values.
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
        public void ClonePara(RSI m) {
            // Copies settings only; the copy's lists stay as they are until its own CalculateALL
            // runs.
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.sellvalue = this.sellvalue;
            m.buyvalue = this.buyvalue;

            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateALL() {
            if (stock == null || stock.dataClose.Count == 0) return;
            List<double> list_target_data = GetTargetDataList();

            listRsi = GetRSI(nDays, list_target_data);

            list1 = GetRSI(nDays - 1, list_target_data);
            list2 = GetRSI(nDays - 2, list_target_data);
            list3 = GetRSI(nDays - 3, list_target_data);
            list4 = GetRSI(nDays + 1, list_target_data);
            list5 = GetRSI(nDays + 2, list_target_data);
            list6 = GetRSI(nDays + 3, list_target_data);
            // FindPOI runs last because it reads the listRsi assigned above.
            FindPOI();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end,
            Rectangle map, Font font) {
            // The neighbouring periods are drawn first, so the main line and its threshold lines
            // land on top; each call uses the fixed 0 to 100 range rather than one fitted to the
            // data.
            DrawIndex(g0, start, end, map, list1, DrawType.line, penFast, Pens.White,
        font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list2, DrawType.line, penFast, Pens.White,
        font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list3, DrawType.line, penFast, Pens.White,
        font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list4, DrawType.line, penSlow, Pens.White,
    font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list5, DrawType.line, penSlow, Pens.White,
        font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list6, DrawType.line, penSlow, Pens.White,
        font, GetName(), 0, 100, false, 0, 0, false);
            // Only this call draws threshold lines, at sellvalue and buyvalue, and the POI markers
            // use the same 0 to 100 range so they line up with it.
            DrawIndex(g0, start, end, map, listRsi, DrawType.line, pen1, Pens.White,
                font, GetName(), 0, 100, true, sellvalue, buyvalue, true);
            if (this.IsDrawPOI == true) {
                DrawPOI(g0, font, start, end, map, listRsi, 0, 100);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog() {
            // The dialog receives this instance, so the settings it changes are the ones this
            // indicator uses.
            frmRSIDialog frm = new frmRSIDialog();
            frm.indicator = this;
            DialogResult f = frm.ShowDialog();
            return f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindPOI() {

            dataPOI.Clear();



            dataPOI.Clear();
            // Starts at nDays, so listRsi[i - 1] exists; any index for which applyTimeBasedExit(i,
            // 7) returns true adds nothing.
            for (int i = nDays; i < listRsi.Count; i++) {
                if (applyTimeBasedExit(i, 7)) { continue; }
                // A rise through 19 from below adds a buy (+i) without checking the last entry, so
                // buys can follow one another.
                if ((listRsi[i] > 19) && (listRsi[i - 1] < 19)) {

                    dataPOI.Add(i);
                }
                else if ((listRsi[i] >= 80)) {
                    // Any value at or above 80 can add a sell (-i), but only when the list is
                    // empty or ends in a buy, so sells never repeat. Example: a buy at 40 and
                    // values of 80 or more at 50 and 51 give [40, -50].
                    if (dataPOI.Count == 0) dataPOI.Add(-i);
                    else if (dataPOI[dataPOI.Count - 1] > 0) { dataPOI.Add(-i); }
                }

            }

        }
    }
}
