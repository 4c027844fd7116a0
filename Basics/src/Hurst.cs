/*
 * Computes a rolling Hurst exponent over the percentage changes of the target series and exposes
 * it as a chart indicator with saved parameters. CalculateALL turns the series into percent
 * changes and slides a window of nDays values along it. On a thinning schedule chosen by HRSt, it
 * asks HurstOneNew for a rescaled-range estimate and fills listData with one entry per bar. Draw
 * renders listData. SavePara and ReadPara/ReadPara2 must keep the same parameter line order, and
 * the dialog edits the instance in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;
using System.IO;

namespace Basics
{
    public class Hurst : IndicatorObject
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string GetTypeName()
        {
            string typeName = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(41762);
            return typeName;
        }
        /// <summary>
        /// One entry per bar of the target series after CalculateALL; -9999.9 marks bars with no
        /// computed value, either before the window fills or when the schedule skips them.
        /// </summary>
        public List<double> listData = new List<double>();
        public Pen pen1 = new Pen(Color.Yellow);
        /// <summary>
        /// Window length in values; the first estimate lands at index nDays-1, e.g. index 199 for
        /// 200.
        /// </summary>
        public double nDays = 200;
        public int interval = 1;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Hurst()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClonePara(Hurst m)
        {
            m.nDays = this.nDays;
            // Copies the color into m's own pen rather than sharing the Pen object, so recoloring
            // one indicator leaves the other alone.
            m.pen1.Color = this.pen1.Color;

            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;

            m.ktype = this.ktype;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SavePara(StreamWriter fs)
        {
            // Line order here must match ReadPara: type name, display name, nDays, color,
            // Longterm, Midterm, Shortterm, ktype.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());

            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));


            fs.WriteLine(this.Longterm.ToString());
            fs.WriteLine(this.Midterm.ToString());
            fs.WriteLine(this.Shortterm.ToString());

            fs.WriteLine(this.ktype.ToString());  
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadPara(StreamReader fs)
        {
            // The two header lines are read only to move the stream past them.
            string str1 = fs.ReadLine();
            string str4 = fs.ReadLine();

            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());


            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());


            this.ktype = (KType)Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());  

           
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ReadPara2(StreamReader fs)
        {
            // Reads one header line instead of two, so the stream must already be past the first
            // line that SavePara writes.
            string str1 = fs.ReadLine();

            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());

            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());


            this.ktype = (KType)Enum.Parse(typeof(myStockLib.KType), fs.ReadLine());  
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            // The label embeds nDays, so it changes whenever the window length changes.
            string name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(41776) + nDays.ToString() + OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(41792);
            return name;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void CalculateALL()
        {
            // Returns before clearing, so listData keeps its old values when there is no data.
            if (stock == null || stock.dataClose.Count == 0) return;

            // j counts the full windows reached so far and drives the thinning schedule.
            int j = 0;
            listData.Clear();

            List<double> dataclose = GetTargetDataList();

            if (true)
            {
                List<double> newclose = new List<double>();

                // Index 0 has no previous value, so it gets 0 to keep the list aligned with the
                // bars; later entries are percent changes, e.g. 100 then 102 gives 2.
                newclose.Add(0);
                for (int i = 1; i < dataclose.Count; i++)
                {
                    newclose.Add((dataclose[i] / dataclose[i - 1]) * 100 - 100);
                }
                dataclose = newclose;
            }




            List<double> Data = new List<double>();

            for (int i = 0; i < dataclose.Count; i++)
            {
                Data.Add(dataclose[i]);



                if (Data.Count >= nDays)
                {
                    // HRSt gives a step that shrinks toward the end of the series, so late bars
                    // are computed more densely; e.g. at i=300 of 1000 the step is 13, and only
                    // windows where j is a multiple of 13 get a value.
                    if (j % HRSt(i, dataclose.Count) == 0)
                    {
                        listData.Add(HurstOneNew(Data));
                        j++;
                    }
                    else
                    {
                        listData.Add(-9999.9);
                        j++;
                    }

                    // Dropping the oldest value after the calculation keeps the window at exactly
                    // nDays values for the next bar.
                    Data.RemoveAt(0);
                }
                else
                {
                    listData.Add(-9999.9);
                }
            }
        }



        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int HRSt(int a, int b)
        {
            // Position of bar a among b bars, from 0 up to just below 1. Bands of 0.1 map to odd
            // steps from 1 in the last tenth up to 17, and the first tenth splits at 0.05 into 19
            // and 21; e.g. 0.55 gives 9.
            double hrSt = (double)a / (double)b;
            

            if (hrSt >= 0.9)
            {
                return 1;
            }
            else if (hrSt >= 0.8)
            {
                return 3;
            }
            else if (hrSt >= 0.7)
            {
                return 5;
            }
            else if (hrSt >= 0.6)
            {
                return 7;
            }
            else if (hrSt >= 0.5)
            {
                return 9;
            }
            else if (hrSt >= 0.4)
            { 
                return 11;
            }
            else if (hrSt >= 0.3)
            {
                return 13;
            }
            else if (hrSt >= 0.2)
            {
                return 15;
            }
            else if (hrSt >= 0.1)
            {
                return 17;
            }
            else if (hrSt >= 0.05)
            {
                return 19;
            }
            else
            {
                
                return 21;
            }
        }

   
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // Draws the whole listData, placeholders included, with pen1 and the GetName label
            // through the inherited DrawIndex.
            DrawIndex(g0, start, end, map, listData, pen1, Pens.White, font, GetName(), 0.4, 0.8, true, 0.55, 0.55, true);


        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DialogResult ShowParaMeterDialog()
        {
            frmHurstDialog fHurstDialog = new frmHurstDialog();
            // Handing the dialog this instance lets it change the parameters of this indicator
            // directly.
            fHurstDialog.indicator = this;

            DialogResult dr = fHurstDialog.ShowDialog();
            return dr;
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double HurstOneNew(List<double> Data)
        {
            // Estimates the exponent by rescaled range: for each segment size k it averages the
            // range of running sums and the standard deviation over all full segments, then fits a
            // least-squares line of log10(R/S) against log10(k) and returns its slope.
            int length = Data.Count;

            double tempResult;

            double[] uArray, sArray;
            double R, S;
            double E;
            double tempS;
            double tempR;
            int tempI;
            double result;
            double tempData;
            double p;
            double interval = 1;

            // Row k-2 holds the log pair for segment size k; rows that no size fills stay zero and
            // are skipped by the fit.
            double[,] mytwoss = new double[length - 1, 2];

            // Sizes run from 3 to length/2 in steps of 1; with 200 values that is 98 sizes.
            for (int k = 3; k <= length / 2; k += Convert.ToInt16(interval))
            {
                double result1 = 0;
                double result2 = 0;

                // Only full segments are used; e.g. length 200 and k 7 give 28 segments covering
                // 196 values, and the last 4 are ignored.
                int m = length / k;

                uArray = new double[k];
                sArray = new double[k];

                for (int i = 0; i < m; i++)
                {
                    for (int j = 0; j < k; j++)
                    {
                        uArray[j] = Data[i * k + j];
                        sArray[j] = 0;
                    }

                    tempResult = 0;
                    p = 0;
                    for (int j = 0; j < k; j++)
                    {
                        tempResult = tempResult + uArray[j];
                        p = p + uArray[j] * uArray[j];
                    }

                    E = Tool.CalE(uArray);

                    // Population standard deviation from the sum and the sum of squares, taken
                    // before the values are shifted.
                    S = Math.Sqrt((p - tempResult * tempResult / k) / k);

                    // Shifts each value by the amount Tool.CalE returns for the segment.
                    for (int j = 0; j < k; j++)
                    {
                        uArray[j] = uArray[j] - E;
                    }


                    // sArray[j] is the running sum of the shifted values before index j, so
                    // sArray[0] stays 0 and the last entry leaves out the final value.
                    for (int j = 0; j < k; j++)
                    {
                        for (int y = 0; y < j; y++)
                        {
                            sArray[j] = sArray[j] + uArray[y];
                        }
                    }

                    tempS = Tool.FindMax(sArray);
                    tempR = Tool.FindMin(sArray);

                    // R is the spread between the values Tool.FindMax and Tool.FindMin return for
                    // the running sums.
                    R = tempS - tempR;
                    result1 = result1 + R;
                    result2 = result2 + S;
                }

                // Averages R and S separately over the m segments before taking their ratio,
                // rather than averaging per-segment ratios.
                R = result1 / m;
                S = result2 / m;
                tempData = R / S;

                tempI = k - 2;
                // Base-10 logarithms via the change-of-base ratio.
                mytwoss[tempI, 0] = Math.Log(k) / Math.Log(10); ;
                mytwoss[tempI, 1] = Math.Log(tempData) / Math.Log(10);


            }


            double ax = 0.0, ay = 0.0, axy = 0.0, axx = 0.0;
            int num = 0;

            // log10(k) is positive for every k of 3 or more, so the zero test picks exactly the
            // filled rows, starting with row 1 for k 3.
            for (int i = 1; i < mytwoss.GetLength(0); i++)
            {
                if (mytwoss[i, 0] != 0)
                {
                    ax = ax + mytwoss[i, 0];
                    ay = ay + mytwoss[i, 1];

                    axy = axy + mytwoss[i, 0] * mytwoss[i, 1];
                    axx = axx + mytwoss[i, 0] * mytwoss[i, 0];
                    num++;
                }
            }

            // Least-squares slope: (Σxy − ΣxΣy/n) divided by (Σx² − (Σx)²/n).
            result = (axy - ax * ay / num) / (axx - ax * ax / num);

            return result; 
        }
    }
}
