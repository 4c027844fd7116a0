/*
 * Builds a family of seven oscillator series from closing prices and plots them in a fixed -100 to
 * 100 band. CalculateALL fills the main series for nDays and six neighbouring series for periods
 * one to three bars shorter and longer, then calls FindPOI to mark where the main series changes
 * sign. Draw reads those lists, so it shows whatever the last successful calculation produced.
 * SavePara and the two ReadPara methods share one fixed line order for the parameters, and
 * ShowParaMeterDialog hands this instance to its dialog for editing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
    public class ARoon : IndicatorObject
    {


        public override string GetTypeName()
        {
            return "UNREADABLE_STRING_1";
        }

        public override string GetName()
        {
            return "UNREADABLE_STRING_2" + nDays.ToString() + "UNREADABLE_STRING_3";
        }

        /// <summary>
        /// listaroon holds the nDays series; list1 to list3 use nDays-1 to nDays-3 and list4 to
        /// list6 use nDays+1 to nDays+3. All seven are replaced on each CalculateALL.
        /// </summary>
        public List<double> listaroon = new List<double>();
        public List<double> list1 = new List<double>();
        public List<double> list2 = new List<double>();
        public List<double> list3 = new List<double>();
        public List<double> list4 = new List<double>();
        public List<double> list5 = new List<double>();
        public List<double> list6 = new List<double>();

        /// <summary>
        /// pen1 draws only the main line, while pen2 is the second pen in every DrawIndex call;
        /// both colours are copied and saved.
        /// </summary>
        public Pen pen1 = new Pen(Color.Blue);
        public Pen pen2 = new Pen(Color.Red);

        public ARoon()
        {

        }

        /// <summary>
        /// Copies parameters but not computed lists, so m needs its own CalculateALL. Colours are
        /// assigned into m's existing Pen objects, so the two indicators never share a pen.
        /// </summary>
        public void ClonePara(ARoon m)
        {
            m.nDays = nDays;
            m.pen1.Color = pen1.Color;
            m.pen2.Color = pen2.Color;
            m.Shortterm = Shortterm;
            m.Longterm = Longterm;
            m.Midterm = Midterm;
            m.ktype = ktype;
        }




        /// <summary>
        /// The order here must match ReadPara and ReadPara2 exactly: type name, name, nDays, two
        /// colours, then Longterm, Midterm, Shortterm and ktype.
        /// </summary>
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
            // Discards the type-name and name lines so the next read lands on nDays.
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Expects the type-name line to be already consumed, so it skips only the name line.
        /// </summary>
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }




        public override void CalculateALL()
        {
            // Leaves the earlier series and points untouched when there is no stock or no close
            // data.
            if (stock == null || stock.dataClose.Count == 0) return;
            List<double> data = GetTargetDataList(TargetData.Close);
            // With nDays = 14, the seven periods are 14, 13, 12, 11, 15, 16 and 17.
            listaroon = GetARoon(nDays, data);
            list1 = GetARoon(nDays - 1, data);
            list2 = GetARoon(nDays - 2, data);
            list3 = GetARoon(nDays - 3, data);
            list4 = GetARoon(nDays + 1, data);
            list5 = GetARoon(nDays + 2, data);
            list6 = GetARoon(nDays + 3, data);
            FindPOI();
        }

        public override void Draw(
            Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // The three shorter-period series use penFast and the three longer ones penSlow, all
            // on the same fixed scale.
            DrawIndex(g0,
                 start, end,
                 map,
                 list1,
                 DrawType.line,
                 penFast, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);
            DrawIndex(g0,
                 start, end,
                 map,
                 list2,
                 DrawType.line,
                 penFast, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);
            DrawIndex(g0,
                 start, end,
                 map,
                 list3,
                 DrawType.line,
                 penFast, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);

            DrawIndex(g0,
                 start, end,
                 map,
                 list4,
                 DrawType.line,
                 penSlow, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);
            DrawIndex(g0,
                 start, end,
                 map,
                 list5,
                 DrawType.line,
                 penSlow, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);
            DrawIndex(g0,
                 start, end,
                 map,
                 list6,
                 DrawType.line,
                 penSlow, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 false,
                 0, 0,
                 false);

            // Drawn last so the main series sits on top; it is the only call passing true for both
            // flags.
            DrawIndex(g0,
                 start, end,
                 map,
                 listaroon,
                 DrawType.line,
                 pen1, pen2,
                 font,
                 GetName(),
                 -100, 100,
                 true,
                 0, 0,
                 true);
        }





        public override System.Windows.Forms.DialogResult ShowParaMeterDialog()
        {
            frmARoonDialog frm = new frmARoonDialog();
            frm.indicator = this;
            // The dialog edits this instance directly through its indicator field; only its result
            // comes back.
            DialogResult r = frm.ShowDialog();
            return r;
        }




















        /// <summary>
        /// Records i when the main series goes from below zero at i-1 to above zero at i, and -i
        /// for the reverse. An exact zero breaks the crossing: for -5, 0, 3 nothing is recorded.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            for (int i = nDays; i < listaroon.Count; i++)
            {
                // Bars for which applyTimeBasedExit(i, 7) returns true get no mark, even across a
                // sign change.
                if (applyTimeBasedExit(i, 7)) continue;
                if (listaroon[i] > 0 && listaroon[i - 1] < 0)
                {
                    dataPOI.Add(i);
                }
                else if (listaroon[i] < 0 && listaroon[i - 1] > 0)
                {
                    dataPOI.Add(-i);
                }
            }
        }

    }
}
