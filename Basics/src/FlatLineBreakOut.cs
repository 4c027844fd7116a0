/*
 * Flags a breakout on the newest bar when its close crosses up through a nearly flat center line
 * fitted to the last 51 closes, and stores that bar's index in dataPOI. Parameters are kept as
 * four text lines that SavePara writes and ReadPara or ReadPara2 read back in the same order.
 * ShowParaMeterDialog edits them in a modal dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using myStockLib;
using System.Runtime.CompilerServices;

namespace Basics
{
    public class FlatLineBreakOut : IndicatorObject
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetTypeName()
        {
            string _result = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38298);
            return _result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlatLineBreakOut()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClonePara(FlatLineBreakOut m)
        {
            // Only ktype is copied to the target; nDays is left as it was.
            m.ktype = ktype;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            string _result = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38334);
            return _result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SavePara(StreamWriter fs)
        {
            // The order here (type name, name, nDays, ktype) is the layout the two readers expect.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(ktype.ToString());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara(StreamReader fs)
        {
            // Skips the type-name and name lines that SavePara writes first.
            fs.ReadLine(); fs.ReadLine();
            // int.Parse and Enum.Parse throw on a missing or malformed line, leaving fields read
            // so far already assigned.
            nDays = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ReadPara2(StreamReader fs)
        {
            // Skips only one leading line, so the stream must already be one line further into the
            // SavePara layout than for ReadPara.
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void CalculateALL()
        {
            // Needs more than 60 closes; with fewer, no points are marked.
            dataPOI.Clear();
            if (stock == null || stock.dataClose.Count <= 60) return;

            // Only this last bar can ever be marked, so dataPOI holds at most one index.
            int i = stock.dataClose.Count - 1;

            // The window istart..i spans 51 bars, which the more-than-60 check above keeps in
            // range.
            int istart = i - 50;
            TrendLine line = stock.findCenterLine(istart, i);

            // A slope magnitude under 0.01 counts as flat; steeper center lines never produce a
            // point.
            if (Math.Abs(stock.calK(istart, i, line.startvalue, line.endvalue)) < 0.01)
            {
                double y1 = stock.LineValue(line, i);
                double y2 = stock.LineValue(line, i - 1);

                // Upward cross: for example, with the line at 10.0 on both bars, closes of 9.9
                // then 10.1 mark i, and touching the line on either bar also counts.
                if (stock.dataClose[i] >= y1 && stock.dataClose[ i - 1] <= y2 )
                    dataPOI.Add(i);


            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void FindPOI()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end, Rectangle map, System.Drawing.Font font)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog()
        {
            // The dialog gets this instance and edits its fields directly.
            frmParaDialog frm = new frmParaDialog();
            frm.indicator = this;
            DialogResult dr = frm.ShowDialog();
            return dr;   
        }
    }
}
