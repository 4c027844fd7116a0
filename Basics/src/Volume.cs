/*
 * Turns a stock's volume into a transformed series, takes its EMA, and marks points of interest.
 * CalculateALL raises each volume to the power nDays, or averages it over a window when nDays is
 * 0, then takes the MAnDays EMA and calls FindPOI. FindPOI takes indices from
 * ErrorDetecter.Detect5, thins out ones that lie close together, stores them negated in dataPOI,
 * and may add a rising-trend signal. Draw shows the series as bars, with the EMA line and markers
 * on the same scale.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Basics
{
   public class Volume : IndicatorObject
   {
        public override string GetTypeName()
        {
            return "Volume";
        }

        public double PricePercent = 1;
        public double VolumePercent = 1;
        public List<double> listData = new List<double>();
        public List<double> listMA = new List<double>();
        public Pen pen1 = new Pen(Color.Blue);
        /// <summary>
        /// Used as an exponent on volume: 1 keeps volume unchanged, and 0 switches to window
        /// averaging.
        /// </summary>
        public double nDays = 1.0;
        /// <summary>
        /// Length of the EMA that is taken over listData.
        /// </summary>
        public int MAnDays = 135;
        public double sumDays = 3;
        public Volume() : base()
        {

        }
        public Volume(int nday):base()
        {
            // The int argument is stored in the double exponent field.
            nDays = (nday);
        }
        public void ClonePara(Volume m)
        {
            m.PricePercent=PricePercent;
            m.VolumePercent=VolumePercent;
            m.nDays = nDays;
            m.MAnDays = MAnDays;
            m.sumDays = sumDays;
            m.pen1.Color = pen1.Color;
            m.ktype = ktype;
        }


        public override string GetName()
        {
            string s = "Volume (" + nDays.ToString()+")";
            return s;
        }
        /// <summary>
        /// Only nDays, colour, MAnDays and ktype are written; PricePercent, VolumePercent and
        /// sumDays are carried only by ClonePara.
        /// </summary>
        public override void SavePara(System.IO.StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(MAnDays.ToString());
            fs.WriteLine(ktype.ToString());
      }
        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            // Parsed as a double, so fractional exponents such as 0.5 can be read back.
            nDays = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            MAnDays = int.Parse(fs.ReadLine());
            ktype = (myStockLib.KType)System.Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            nDays = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            MAnDays = int.Parse(fs.ReadLine());
            ktype = (myStockLib.KType)System.Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());
        }
        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
                return;
            listData.Clear();
            listMA.Clear();

            List<double> dataInput = stock.dataVolume;
            if (dataInput.Count != 0)
            {
                for (int i = 0; i < dataInput.Count; i++)
                {
                    // For example, volume 100 with nDays 0.5 gives 10.
                    listData.Add(Math.Pow(dataInput[i],nDays));
                }
            }

            // With nDays 0, Math.Pow gives 1 for every bar, so the list is rebuilt as a centred
            // moving average.
            if (dataInput.Count != 0 && nDays == 0)
            {
                listData.Clear();
                // The window is up to 11 bars and is cut short at both ends. For example, with 20
                // bars and i = 2, st = 0 and et = 7, so 8 values are averaged.
                int N = 5;
                for (int i = 0; i < dataInput.Count; i++)
                {
                    int st = Math.Max(0, i - N);
                    int et = Math.Min(dataInput.Count - 1, i + N);
                    double total=0.0;
                    for (int j = st; j <= et; j++)
                        total += dataInput[j];

                    total /= et - st + 1;
                    listData.Add(total);
                }
            }

            // The EMA is taken over the transformed series, not over raw volume.
            listMA = Tool.EMA(MAnDays, listData);
            FindPOI();
        }
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // The scale comes from listData alone; the EMA line and the POI markers reuse it.
            double minValue = 0;
            double maxValue = 0;
            maxValue = Tool.FindMax(listData, start, end);
            minValue = Tool.FindMin(listData, start, end);
            DrawIndex(g0, start, end, map, listData, DrawType.singlebar, pen1, pen1, font, GetName(), minValue, maxValue, true,minValue,maxValue,false);
            DrawIndex(g0, start, end, map, listMA, pen1, Pens.White, font, "", minValue, maxValue, false, 0d, 0d, false);
            DrawPOI(g0, font, start, end, map, listMA, minValue, maxValue);
        }
        public override DialogResult ShowParaMeterDialog()
        {
            frmVolumeDialog f1 = new frmVolumeDialog();
            f1.indicator = this;
            DialogResult result = f1.ShowDialog();
            return result;
        }
        public override void FindPOI()
        {
            dataPOI.Clear();

            ErrorDetecter et = new ErrorDetecter();
            List<int> temp = et.Detect5(listData,listMA);
            List<int> pp0 = new List<int>();
            // At least two detections are needed; a single detection yields no points.
            if (temp.Count > 1)
            {
                pp0.Add(temp[0]);
                for (int i = 1; i < temp.Count; i++)
                {
                    // A detection within 10 bars of the last kept index replaces it only if its
                    // raw volume is larger. For example, with 40 kept, 45 with higher volume
                    // replaces it, and then 52 is compared against 45.
                    if (temp[i] - pp0[pp0.Count - 1] < 10 )
                    {
                        if (stock.dataVolume[temp[i]]>stock.dataVolume[pp0[pp0.Count-1]])
                        {
                            pp0.RemoveAt(pp0.Count-1);
                            pp0.Add(temp[i]);
                        }
                    }
                    else
                    {
                        pp0.Add(temp[i]);
                    }
                }
            }
            for (int i = 0; i < pp0.Count; i++)
            {
                        // Thinned detections are stored as negated indices, unlike the trend
                        // signal added below, which is non-negative.
                        dataPOI.Add(-pp0[i]);
            }

            // When the last three kept indices show both close and transformed volume strictly
            // rising, the index of the final bar is appended as a signal.
            if (pp0.Count >= 4)
            {
                int m1 = pp0[pp0.Count - 1];
                int m2 = pp0[pp0.Count - 2];
                int m3 = pp0[pp0.Count - 3];
                int m4 = pp0[pp0.Count - 4];
                if (stock.dataClose[m1] > stock.dataClose[m2] && stock.dataClose[m2] > stock.dataClose[m3])
                {
                    if (listData[m1] > listData[m2] && listData[m2] > listData[m3])
                    {
                        dataPOI.Add(stock.dataClose.Count-1);
                    }
                }

            }

        }
    }
}
