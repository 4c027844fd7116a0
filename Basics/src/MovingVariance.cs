/*
 * Computes a moving-window indicator over a stock's target series and draws it as single bars.
 * CalculateALL fills listData with one entry per input point, and Draw plots that list. SavePara,
 * ReadPara and ReadPara2 store the settings one value per line, so their field orders must match,
 * and ClonePara copies those same settings onto another instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using myStockLib;
using System.IO;
using System.Drawing.Drawing2D;

namespace Basics
{
    public class MovingVariance : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "方差移动";
        }

        /// <summary>
        /// Filled by CalculateALL with one entry per input point; positions before the first full
        /// window hold 0.
        /// </summary>
        public List<double> listData = new List<double>();
        public Pen pen1 = new Pen(Color.GreenYellow);
        public MovingVariance()
            : base()
        {
        }

        /// <summary>
        /// Copies the pen colour rather than the Pen object, so each instance keeps its own pen;
        /// listData is not copied.
        /// </summary>
        public void ClonePara(MovingVariance m)
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.Shortterm = Shortterm;
            m.Longterm = Longterm;
            m.Midterm = Midterm;
            m.ktype = this.ktype;
        }

        public override string GetName()
        {
            return "方差移动(" + nDays.ToString() + ")";
        }

        public override void SavePara(StreamWriter fs)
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

        public override void ReadPara(StreamReader fs)
        {
            // Skips the type-name and name lines that SavePara writes first, then reads the six
            // values in the order they were written.
            fs.ReadLine();fs.ReadLine();

            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void ReadPara2(StreamReader fs)
        {
            // Skips only one leading line, one fewer than ReadPara, then reads the same six values
            // in the same order.
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }


        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0) { return; }

            listData.Clear();

            List<double> closes = GetTargetDataList();

            List<double> closetemp = new List<double>();
            // The window grows to nDays values, yields the square root of Tool.CalD over them,
            // then drops its oldest value. With nDays = 3, entries 0 and 1 are 0, entry 2 comes
            // from inputs 0..2 and entry 3 from inputs 1..3. If nDays is zero or negative, the
            // count never matches, so every entry is 0.
            for (int j = 0; j < closes.Count; j++)
            {
                closetemp.Add(closes[j]);

                if (closetemp.Count == nDays)
                {
                    listData.Add(Math.Sqrt(Tool.CalD(closetemp.ToArray())));
                    closetemp.RemoveAt(0);
                }
                else
                {
                    listData.Add(0);
                }
            }
        }


        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            DrawIndex(g0, start, end, map, listData, DrawType.singlebar, pen1, Pens.White, font, GetName(), true);
        }

        public override DialogResult ShowParaMeterDialog()
        {
            frmMovingVarianceDialog f = new frmMovingVarianceDialog();
            f.indicator = this;
            DialogResult a = f.ShowDialog();

            return a;
        }

    }
}
