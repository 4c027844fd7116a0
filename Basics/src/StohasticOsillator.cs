/*
 * Computes a stochastic oscillator line from high, low and close, its DPeriod average, and six
 * companion lines at neighbouring K periods, then looks for bars where the main line falls back
 * below 80. CalculateALL fills every list from the stock data and then calls FindPOI; Draw plots
 * all lists on a fixed 0 to 100 scale. Parameters round-trip through SavePara and ReadPara or
 * ReadPara2 in one fixed line order.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using System.IO;

using System.Windows.Forms;

using myStockLib;

namespace Basics
{
    public class StohasticOsillator : IndicatorObject
    {

        public override string GetTypeName()
        {

            return "StohasticOsillator";

        }



        public List<double> listData = new List<double>();

        public List<double> listMAData = new List<double>();

        public List<double> list1 = new List<double>();

        public List<double> list2 = new List<double>();

        public List<double> list3 = new List<double>();

        public List<double> list4 = new List<double>();

        public List<double> list5 = new List<double>();

        public List<double> list6 = new List<double>();

        public int KPeriod = 5;

        public int Slowing = 3;

        public int DPeriod = 3;

        public Pen pen1 = new Pen(Color.Blue);

        public Pen pen2 = new Pen(Color.Red);

        public double buyValue = 80;

        public double sellValue = 20;

      

        public StohasticOsillator()
        {



        }

        /// <summary>
        /// Copies parameters and pen colours only; the computed lists stay with this instance.
        /// </summary>
        public void ClonePara(StohasticOsillator m)
        {

            m.KPeriod = KPeriod;

            m.DPeriod = DPeriod;

            m.Slowing = Slowing;

            m.buyValue = buyValue;

            m.sellValue = sellValue;

            m.pen1.Color = pen1.Color;

            m.pen2.Color = pen2.Color;

            m.ktype = ktype;

        }



        public override string GetName()
        {

            return "StohasticOsillator " + KPeriod.ToString() + " " + DPeriod.ToString() + " " + Slowing.ToString();

        }



        /// <summary>
        /// buyValue and sellValue are written with ToString and read with double.Parse, both under
        /// the current culture, so the round trip relies on the same number format at both ends.
        /// </summary>
        public override void SavePara(StreamWriter fs)
        {

            fs.WriteLine(GetTypeName());

            fs.WriteLine(GetName());

            fs.WriteLine(KPeriod.ToString());

            fs.WriteLine(DPeriod.ToString());

            fs.WriteLine(Slowing.ToString());

            fs.WriteLine(Color2String(pen1.Color));

            fs.WriteLine(Color2String(pen2.Color));

            fs.WriteLine(buyValue.ToString());

            fs.WriteLine(sellValue.ToString());

            fs.WriteLine(ktype.ToString());



        }

        public override void ReadPara(StreamReader fs)
        {

            // Discards the type-name and GetName lines; ReadPara2 skips only the second of these.
            fs.ReadLine();

            fs.ReadLine();

            KPeriod = int.Parse(fs.ReadLine());

            DPeriod = int.Parse(fs.ReadLine());

            Slowing = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());

            pen2.Color = String2Color(fs.ReadLine());

            buyValue = double.Parse(fs.ReadLine());

            sellValue = double.Parse(fs.ReadLine());

            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();

            KPeriod = int.Parse(fs.ReadLine());

            DPeriod = int.Parse(fs.ReadLine());

            Slowing = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());

            pen2.Color = String2Color(fs.ReadLine());

            buyValue = double.Parse(fs.ReadLine());

            sellValue = double.Parse(fs.ReadLine());

            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void CalculateALL()
        {



            if (stock == null || stock.dataClose.Count == 0) { return; }

            // Clear empties the old list object before the field is pointed at the new list
            // returned below.
            listData.Clear();

            List<double> low = stock.dataLow;

            List<double> high = stock.dataHigh;

            List<double> close = stock.dataClose;





            listData = GetStohasticOsillator(KPeriod, Slowing, close, high, low);





            // The average is taken over the main line only; listMAData is also the series that
            // DrawPOI marks.
            listMAData = Tool.Average(DPeriod, listData);



            



            // Periods run from KPeriod - 3 to KPeriod + 3 without KPeriod itself; the default 5
            // gives 2, 3, 4, 6, 7 and 8, and only a KPeriod above 3 keeps every period positive.
            list1 = GetStohasticOsillator(KPeriod - 1, Slowing, close, high, low);





            list2 = GetStohasticOsillator(KPeriod - 2, Slowing, close, high, low);



            list3 = GetStohasticOsillator(KPeriod - 3, Slowing, close, high, low);



            list4 = GetStohasticOsillator(KPeriod + 1, Slowing, close, high, low);





            list5 = GetStohasticOsillator(KPeriod + 2, Slowing, close, high, low);



            list6 = GetStohasticOsillator(KPeriod + 3, Slowing, close, high, low);







            FindPOI();



        }



        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {

            // Shorter-period lines use penFast and longer ones penSlow; they are drawn first, so
            // the main line and its average paint over them.
            DrawIndex(g0, start, end, map, list1, DrawType.line, penFast, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);

            DrawIndex(g0, start, end, map, list2, DrawType.line, penFast, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);

            DrawIndex(g0, start, end, map, list3, DrawType.line, penFast, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);



            DrawIndex(g0, start, end, map, list4, DrawType.line, penSlow, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);





            DrawIndex(g0, start, end, map, list5, DrawType.line, penSlow, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);

            DrawIndex(g0, start, end, map, list6, DrawType.line, penSlow, System.Drawing.Pens.White, font, GetName(), 0, 100, false, 0, 0, false);



            // Only the main line receives buyValue and sellValue as extra levels.
            DrawIndex(g0, start, end, map, listData, DrawType.line, pen1, System.Drawing.Pens.White, font, GetName(), 0, 100, true, buyValue, sellValue, true);

            DrawIndex(g0, start, end, map, listMAData, DrawType.line, pen2, System.Drawing.Pens.White, font, "", 0, 100, true, 0, 0, false);



            if (this.IsDrawPOI)

            {

                DrawPOI(g0, font, start, end, map, listMAData, 0, 100);



            }





        }



        public override DialogResult ShowParaMeterDialog()
        {

            frmStohasticOsillatorDialog f = new frmStohasticOsillatorDialog();

            f.indicator = this;

            return f.ShowDialog();



        }

        //计算出买卖点

        public override void FindPOI()
        {
            //该方法是用kd线来找买点的

            dataPOI.Clear();



            // The floor of 5 keeps listData[i - 5] in range however small KPeriod and Slowing are.
            for (int i = Math.Max(Math.Max(KPeriod, Slowing), 5); i < listData.Count; i++)
            {

                if (applyTimeBasedExit(i, 7))
                {

                    continue;

                }


                // Thresholds are fixed literals, independent of buyValue and sellValue. Example:
                // 70 at i - 5, 78 at i - 2, 81 at i - 1 and 79 at i qualify; 80 at i does not,
                // since the test is strictly below 80.
                if ((listData[i] < 80) && (listData[i - 1] > 79) && (listData[i - 2] > 75) && (listData[i - 5] > 65))
                {

                    // A point is added only when the list is empty or its last entry is negative,
                    // so qualifying bars with no negative entry between them yield just the first
                    // point.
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

            }



        }

    }

}
