/*
 * Computes a bulls/bears pair for the loaded stock, each bar's high and low minus an nDays EMA of
 * the closes, and draws both lines on one shared vertical scale. Settings are saved and loaded as
 * one value per line, so the order of writes in SavePara and of reads in ReadPara and ReadPara2
 * must match. CalculateALL fills the two lists that Draw later reads, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Basics
{
    public class BullsBears : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "BullsBears";
        }
        /// <summary>
        /// Entry i holds bar i's high minus EMA; listBears holds bar i's low minus EMA, with the
        /// same index.
        /// </summary>
        public List<double> listBulls = new List<double>();
        public List<double> listBears = new List<double>();
        public Pen pen1 = new Pen(Color.Red);
        public Pen pen2 = new Pen(Color.Blue);
        public BullsBears() : base()
        {
        }
        /// <summary>
        /// Copies only settings and pen colours into m; m keeps its own Pen objects and empty lists
        /// until its CalculateALL runs.
        /// </summary>
        public void ClonePara(BullsBears m)
        {
            m.nDays = nDays;
            m.Shortterm = Shortterm;
            m.Longterm = Longterm;
            m.Midterm = Midterm;
            m.pen1.Color = pen1.Color;
            m.pen2.Color = pen2.Color;
            m.ktype = ktype;

        }
        public override string GetName()
        {
            string s = "BullsBears (" + nDays.ToString() + ")";
            return s;
        }
        /// <summary>
        /// Line order: type name, display name, nDays, two colours, Longterm, Midterm, Shortterm,
        /// ktype.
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
            // Skips the type name and display name lines written first by SavePara.
            fs.ReadLine();
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            // Parses back the enum name that ktype.ToString() wrote.
            ktype = (myStockLib.KType)System.Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            // Skips only the display name, so the stream must already be past the type name line.
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (myStockLib.KType)System.Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }
        public override void CalculateALL()
        {
            // With no stock or no closes, the lists from the previous run are left as they were.
            if (stock == null || stock.dataClose.Count == 0)
                return;
            listBulls.Clear();
            listBears.Clear();
            List<double> dataHigh = stock.dataHigh;
            List<double> dataLow = stock.dataLow;
            List<double> dataClose = stock.dataClose;
            List<double> dataEMA = Tool.EMA(nDays, dataClose);
            // The loop length comes from the EMA result, so dataHigh and dataLow are read at the
            // same indices. For example, high 12, low 9 and EMA 10 give bulls 2 and bears -1.
            for (int i = 0; i < dataEMA.Count; i++)
            {
                listBulls.Add(dataHigh[i] - dataEMA[i]);
                listBears.Add(dataLow[i] - dataEMA[i]);
            }
        }
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // The maximum comes from bulls and the minimum from bears, so both lines share one
            // scale; the second call passes an empty label so the name appears once.
            double maxValue = Tool.FindMax(listBulls, start, end);
            double minValue = Tool.FindMin(listBears, start, end);
            DrawIndex(g0, start, end, map, listBulls, DrawType.line, pen1, Pens.White, font, GetName(), minValue, maxValue, true, 0d, 0d, true);
            DrawIndex(g0, start, end, map, listBears, DrawType.line, pen2, Pens.White, font, "", minValue, maxValue, true, 0d, 0d, true);
        }
        public override DialogResult ShowParaMeterDialog()
        {
            frmBullsBearsDialog f1 = new frmBullsBearsDialog();
            f1.indicator = this;
            DialogResult result = f1.ShowDialog();
            return result;
        }
        /// <summary>
        /// This indicator marks no points of interest.
        /// </summary>
        public override void FindPOI()
        {
        }
    }

}
