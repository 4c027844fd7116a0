/*
 * Computes a Mass Index series from each bar's high-low range and draws it as one line.
 * CalculateALL builds the ranges, smooths them with two Tool.EMA passes, and divides the first EMA
 * by the second. It then averages the ratios over SumPeriod and multiplies by SumPeriod. The three
 * periods, pen color and ktype are saved, read and cloned in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using myStockLib;
using System.IO;
using System.Windows.Forms;


namespace Basics
{
    public class MassIndex : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "MassIndex";
        }
        /// <summary>
        /// Final series; replaced by the list object Tool.Average returns, then scaled in place.
        /// </summary>
        public List<double> listData = new List<double>();

        /// <summary>
        /// EMAPeriod smooths the ranges, SecondPeriod smooths that result again, and SumPeriod sets
        /// the window of the final average.
        /// </summary>
        public int EMAPeriod = 9;
        public int SecondPeriod = 9;
        public int SumPeriod = 25;
        
        public Pen pen1 = new Pen(Color.Blue);


        public MassIndex()
        {

        }
        public void ClonePara(MassIndex m)
        {
            m.EMAPeriod = EMAPeriod;
            m.SecondPeriod = SecondPeriod;
            m.SumPeriod = SumPeriod;
            m.pen1.Color = this.pen1.Color;
            m.ktype = this.ktype;
        }
        public override void SetLong()
        {

        }
        public override void SetMid()
        {

        }
        public override void SetShort()
        {

        }
        public override string GetName()
        {
            string s = "MI(" + EMAPeriod.ToString() + "," + SecondPeriod.ToString() + "," + SumPeriod.ToString() + ")";
            return s;
        }

        /// <summary>
        /// Line order: type, name, three periods, color, ktype; ReadPara skips the first two lines
        /// and ReadPara2 only the name line.
        /// </summary>
        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(EMAPeriod.ToString());
            fs.WriteLine(SecondPeriod.ToString());
            fs.WriteLine(SumPeriod.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(ktype.ToString());
        }
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            EMAPeriod = int.Parse(fs.ReadLine());
            SecondPeriod = int.Parse(fs.ReadLine());
            SumPeriod = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();
            EMAPeriod = int.Parse(fs.ReadLine());
            SecondPeriod = int.Parse(fs.ReadLine());
            SumPeriod = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
                return;
            {
                listData.Clear();


                List<double> hl = new List<double>();

                // One range per bar, counted by dataHigh, so dataLow must be at least as long.
                for (int i = 0; i < stock.dataHigh.Count; ++i)
                {
                    hl.Add(stock.dataHigh[i] - stock.dataLow[i]);
                }
                List<double> ema1 = Tool.EMA(EMAPeriod, hl);
                List<double> ema2 = Tool.EMA(SecondPeriod, ema1);
                List<double> t3 = new List<double>();
                for (int i = 0; i < ema1.Count; ++i)
                {
                    // Ratio of single to double smoothing; a zero in ema2 gives infinity or NaN in
                    // double arithmetic instead of an exception.
                    t3.Add(ema1[i] / ema2[i]);
                }
                listData = Tool.Average(SumPeriod, t3);
                // Scaling the average back by SumPeriod turns it into a sum over the window: 25
                // ratios of 1.0 average to 1.0 and become 25.
                for (int i = 0; i < listData.Count; ++i)
                {
                    listData[i] = listData[i] * SumPeriod;
                }
            }
        }

        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            double val = 0;
            double BIAS1 = 0;

            DrawIndex(g0, start, end, map, listData, DrawType.line, pen1, font, GetName(), true, 27, 26.5, true);
        }
        public override DialogResult ShowParaMeterDialog()
        {
            frmMassIndexDialog f = new frmMassIndexDialog();
            f.indicator = this;
            DialogResult ret = f.ShowDialog();
            return ret;
        }
        /// <summary>
        /// No points are marked for this indicator.
        /// </summary>
        public override void FindPOI()
        {


        }
    }
}
