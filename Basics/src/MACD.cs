/*
 * Computes the MACD indicator for a stock's target series and marks the bars where the histogram
 * changes sign. CalculateALL builds DIF as the short EMA minus the long EMA, DEA as an EMA of DIF,
 * and the histogram as twice their difference, then runs FindPOI on the result. The day counts
 * come from SetShort, SetMid and SetLong or from a text stream whose line order SavePara and the
 * two read methods must share. Draw renders the three lists.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

using System.IO;

using System.Windows.Forms;

using myStockLib;


namespace Basics
{

    public class MACD : IndicatorObject
    {

        public override string GetTypeName()
        {

            return "MACD";

        }



        public List<double> listDIF = new List<double>();

        public List<double> listMACD = new List<double>();

        public List<double> listDEA = new List<double>();



        public int shortDays = 12;

        public int longDays = 26;

        public int mDays = 9;

        public Pen pen1 = new Pen(Color.Red);

        public Pen pen2 = new Pen(Color.Aqua);



        public MACD()
        {



        }

        /// <summary>
        /// Copies parameters into another instance; colours are assigned onto m's own pens rather
        /// than sharing the Pen objects, and the computed lists are not copied.
        /// </summary>
        public void ClonePara(MACD m)
        {

            m.shortDays = shortDays;

            m.longDays = longDays;

            m.mDays = mDays;

            m.pen1.Color = pen1.Color;

            m.pen2.Color = pen2.Color;

            m.Shortterm = Shortterm;

            m.Longterm = Longterm;

            m.Midterm = Midterm;

            m.ktype = ktype;
        }


        public override void SetLong()
        {

            shortDays = 25;

            longDays = 50;

            mDays = 18;

        }

        public override void SetMid()
        {

            shortDays = 12;

            longDays = 26;

            mDays = 9;

        }

        public override void SetShort()
        {

            shortDays = 7;

            longDays = 14;

            mDays = 5;

        }

        public override string GetName()
        {

            return "MACD " + shortDays.ToString() + " " + longDays.ToString() + " " + mDays.ToString();

        }
        /// <summary>
        /// Writes one value per line; ReadPara and ReadPara2 read back in exactly this order, so a
        /// new field must go at the same position in all three.
        /// </summary>
        public override void SavePara(StreamWriter fs)
        {

            fs.WriteLine(GetTypeName());

            fs.WriteLine(GetName());

            fs.WriteLine(mDays.ToString());

            fs.WriteLine(shortDays.ToString());

            fs.WriteLine(longDays.ToString());

            fs.WriteLine(Color2String(pen1.Color));

            fs.WriteLine(Color2String(pen2.Color));

            fs.WriteLine(Longterm.ToString());

            fs.WriteLine(Midterm.ToString());

            fs.WriteLine(Shortterm.ToString());

            fs.WriteLine(ktype.ToString());



        }
        public override void ReadPara(StreamReader fs)
        {

            // Discards the type-name and GetName lines; the day counts are read from their own
            // lines instead.
            fs.ReadLine();

            fs.ReadLine();

            mDays = int.Parse(fs.ReadLine());

            shortDays = int.Parse(fs.ReadLine());

            longDays = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());

            pen2.Color = String2Color(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());

            Midterm = int.Parse(fs.ReadLine());

            Shortterm = int.Parse(fs.ReadLine());

            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void ReadPara2(StreamReader fs)
        {
            // Skips only the GetName line, so the stream must already be past the type-name line
            // when this is called.
            fs.ReadLine();

            mDays = int.Parse(fs.ReadLine());

            shortDays = int.Parse(fs.ReadLine());

            longDays = int.Parse(fs.ReadLine());

            pen1.Color = String2Color(fs.ReadLine());

            pen2.Color = String2Color(fs.ReadLine());

            Longterm = int.Parse(fs.ReadLine());

            Midterm = int.Parse(fs.ReadLine());

            Shortterm = int.Parse(fs.ReadLine());

            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());

        }

        public override void CalculateALL()
        {



            // With no data the previous lists are left untouched.
            if (stock == null || stock.dataClose.Count == 0) { return; }

            listDIF.Clear();

            listMACD.Clear();

            listDEA.Clear();

          

            List<double> data = GetTargetDataList();



            // Indexing data1[i] and data2[i] below relies on Tool.EMA returning at least as many
            // values as data holds.
            List<double> data1 = Tool.EMA(shortDays, data);



            List<double> data2 = Tool.EMA(longDays, data);



            for (int i = 0; i < data.Count; i++)
            {

                double v = data1[i] - data2[i];

                listDIF.Add(v);



            }



            listDEA = Tool.EMA(mDays, listDIF);





            for (int i = 0; i < listDIF.Count; i++)
            {

                // Example: DIF 0.5 and DEA 0.3 give a histogram bar of 0.4.
                listMACD.Add((listDIF[i] - listDEA[i]) * 2);

            }







            FindPOI();



        }



        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            double min = 0;

            double max = 0;



            // Only this call takes min and max by reference; whatever range it leaves in them is
            // reused by the DEA and histogram calls.
            DrawIndex(g0, start, end, map, listDIF, DrawType.line, System.Drawing.Pens.White, System.Drawing.Pens.White, font, "", false, ref min, ref max);

            DrawIndex(g0, start, end, map, listDEA, DrawType.line, System.Drawing.Pens.Yellow, System.Drawing.Pens.White, font, "", min, max, false, 0, 0, false);

            DrawIndex(g0, start, end, map, listMACD, DrawType.bar, pen1, pen2, font, GetName(), min, max, true, 0, 0, false);

        }



        public override DialogResult ShowParaMeterDialog()
        {

            frmMacdDialog f = new frmMacdDialog();

            f.indicator = this;

            return f.ShowDialog();



        }

        public override void FindPOI()
        {

            dataPOI.Clear();

            // Starting at shortDays keeps i - 1 in range for any shortDays of 1 or more. Upward
            // crossings are stored as i and downward ones as -i.
            for (int i = shortDays; i < listMACD.Count; i++)
            {

                if (applyTimeBasedExit(i, 7))
                {

                    continue;

                }

                // Comparisons are strict, so a step through exactly zero, such as -0.1, 0, 0.2,
                // records no crossing.
                if ((listMACD[i] > 0) && (listMACD[i - 1] < 0))
                {

                    dataPOI.Add(i);



                }

                else if ((listMACD[i] < 0) && (listMACD[i - 1] > 0))
                {

                    dataPOI.Add(-i);



                }





            }



        }

    }

}
