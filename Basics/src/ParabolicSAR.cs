/*
 * Computes a Parabolic SAR (stop-and-reverse) series from the stock's high, low and close lists
 * and draws it as small circles over the price chart. CalculateALL works from the end of the lists
 * toward index 0, treating bar i+1 as the bar before bar i. It first finds a starting direction,
 * then trails a SAR point behind price and flips direction whenever price crosses it. The results
 * go into listParabolicSAR, which Draw reads. SavePara, ReadPara and ReadPara2 persist Step,
 * Maximum, the pen colour and ktype as text lines in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// 指标名: ParabolicSAR
    /// 中文名:抛物线反转系统
    /// 英文名称:ParabolicSAR
    /// 缩略名:SAR
    /// 
    /// 类型:内在型
    /// 
    /// </summary>
    public class ParabolicSAR : IndicatorObject
    {
        /// <summary>
        /// These last* fields are written by SaveState at each trend reversal; lastIndex is also
        /// set on every pass of the seeding loop in CalculateALL.
        /// </summary>
        private int lastIndex;
        private bool lastIsLong;
        private double lastAf;
        private double lastExtremeB;
        private double lastExtremeA;
        private double lastEp;
        private double lastSar;

        public override string GetTypeName()
        {
            return ("ParabolicSAR");
        }
        /// <summary>
        /// 保存指标结果的序列
        /// </summary>
        public List<double> listParabolicSAR = new List<double>();

        /// <summary>
        /// 指标的使用参数
        /// </summary>
        public Pen pen1 = new Pen(Color.Aquamarine);
        /// <summary>
        /// Step is both the starting acceleration factor and the amount added for each new extreme
        /// point, and Maximum is the ceiling on that factor; with the defaults the factor goes
        /// 0.02, 0.04, 0.06 and so on until adding another Step would exceed 0.2.
        /// </summary>
        public double Step = 0.02;
        public double Maximum = 0.2;
        public ParabolicSAR()
        {
        }

        /// <summary>
        /// 得到指标的名称 
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            // With the defaults this yields "SAR(0.02, 0.2)".
            return ("SAR" + "(" + Step.ToString() + ", " + Maximum.ToString() + ")");
        }

        /// <summary>
        /// 把指标参数保存到文件对象fs中
        /// </summary>
        /// <param name="fs"></param>
        public override void SavePara(StreamWriter fs)
        {
            // The six lines written here must stay in this order, because ReadPara reads them back
            // by position.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(Step.ToString());
            fs.WriteLine(Maximum.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(ktype.ToString());
        }
        /// <summary>
        /// 从文件对象fs中读出指标的参数
        /// </summary>
        /// <param name="fs">文件指针</param>
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine(); //jump over get TypeName()
            fs.ReadLine(); //jump over get Name()
            // The remaining four lines are parsed in the same order SavePara wrote them, so adding
            // a parameter means changing all three methods together.
            Step = double.Parse(fs.ReadLine());
            Maximum = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void ReadPara2(System.IO.StreamReader fs)
        {
            // Unlike ReadPara, this skips only one header line, so the caller must already have
            // consumed the type-name line.
            fs.ReadLine();
            Step = double.Parse(fs.ReadLine());
            Maximum = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Copies this indicator's parameters onto m, not the reverse; only the pen colour is
        /// copied, so m keeps its own Pen object.
        /// </summary>
        public void ClonePara(ParabolicSAR m)
        {
            m.Step = Step;
            m.Maximum = Maximum;
            m.pen1.Color = pen1.Color;
            m.ktype = ktype;
        }

        /// <summary>
        /// Just for INDICATORS
        /// </summary>
        public override void CalculateALL()
        {
            // At least two bars are needed because the seeding loop compares bar i with bar i+1,
            // starting at Count-2.
            if (stock == null || stock.dataClose.Count < 2)
                return;

            List<double> dataLow = stock.dataLow;
            List<double> dataHigh = stock.dataHigh;
            List<double> dataClose = stock.dataClose;

            // One SAR slot per close; the high and low lists are indexed with the same positions,
            // so they must be at least as long.
            double[] sars = new double[dataClose.Count];

            bool isLongPosition = false;
            double af = 0;
            double max = 0;
            double min = 0;
            double ep = 0;
            double sar = 0;

            // The walk starts at the second-to-last element and moves toward 0, so index i+1 is
            // always the bar before i.
            int i = dataClose.Count - 2;

            isLongPosition = true;
            af = Step;
            // Extreme sentinels, so the first real high and low replace them immediately.
            max = -10000000;
            min = 10000000;
            // Seeding pass: tracks the highest high and lowest low seen, and stops at the first
            // bar that is wholly above or wholly below the bar before it. If no such bar exists,
            // the loop ends at i = 0 and the direction stays long.
            for (; i > 0; i--)
            {
                lastIndex = i;
                double low = dataLow[i];
                if (min > low)
                {
                    min = low;
                }

                double high = dataHigh[i];
                if (max < high)
                {
                    max = high;
                }

                // Both the high and the low are above the previous bar's: start long.
                if (high > dataHigh[i + 1] && low > dataLow[i + 1])
                {
                    break;
                }

                // Both the high and the low are below the previous bar's: start short.
                if (high < dataHigh[i + 1] && low < dataLow[i + 1])
                {
                    isLongPosition = false;
                    break;
                }
            }

            for (int j = i; j < dataClose.Count; j++)
            {
                sars[j] = 0;
            }

            // The seed SAR is the previous bar's low for a long start or its high for a short
            // start, and the extreme point is the seed bar's own high or low.
            if (isLongPosition)
            {
                sars[i] = dataLow[i + 1];
                ep = dataHigh[i];
            }
            else
            {
                sars[i] = dataHigh[i + 1];
                ep = dataLow[i];
            }
            i--;

            // The main pass covers the bars after the seed, down to index 0. Since the seed index
            // is at most Count-2, i here is at most Count-3, so reading index i+2 below stays in
            // range.
            for (; i >= 0; i--)
            {
                double low = dataLow[i];
                double high = dataHigh[i];
                // A long trend is broken as soon as this bar's low goes under the last SAR. The
                // new short SAR is the highest high of the finished run, and the acceleration
                // factor restarts at Step.
                if (isLongPosition && low < sars[i + 1])
                {
                    SaveState(i, true, af, low, max, ep, sar);
                    af = Step;
                    isLongPosition = false;
                    ep = low;
                    min = low;
                    sars[i] = max;
                    continue;
                }
                // Mirror case: a short trend breaks when the high goes above the last SAR, and the
                // new long SAR is the lowest low of the run.
                if (!isLongPosition && high > sars[i + 1])
                {
                    SaveState(i, false, af, min, high, ep, sar);
                    af = Step;
                    isLongPosition = true;
                    ep = high;
                    max = high;
                    sars[i] = min;
                    continue;
                }

                double previous = sars[i + 1];
                // The SAR moves toward the extreme point by the acceleration factor; for example,
                // previous 10, ep 12 and af 0.02 give 10 + 0.02 × 2 = 10.04.
                sar = previous + af * (ep - previous);
                if (isLongPosition)
                {
                    // The factor grows only when this bar makes a new high beyond ep, and only
                    // while the result stays within Maximum. This test runs before ep is updated
                    // further down.
                    if (ep < high && af + Step <= Maximum)
                    {
                        af += Step;
                    }
                    if (high < dataHigh[i + 1] && i == dataClose.Count - 2)
                    {
                        sar = sars[i + 1];
                    }

                    // A long SAR may not sit above the lows of the two previous bars, so it is
                    // lowered to the smaller of them when needed.
                    previous = dataLow[i + 1];
                    if (sar > previous)
                    {
                        sar = previous;
                    }
                    previous = dataLow[i + 2];
                    if (sar > previous)
                    {
                        sar = previous;
                    }
                    // If even the clamped SAR is above this bar's low, the trend reverses here, in
                    // the same way as at the top of the loop.
                    if (sar > low)
                    {
                        SaveState(i, true, af, low, max, ep, sar);
                        af = Step;
                        isLongPosition = false;
                        ep = low;
                        min = low;
                        sars[i] = max;
                        continue;
                    }

                    // A new high becomes both the extreme point and the running maximum, which a
                    // later reversal uses as the starting short SAR.
                    if (ep < high)
                    {
                        max = high;
                        ep = high;
                    }
                }
                else
                {
                    // Short side, mirrored: the factor grows on a new low below ep, and the SAR
                    // may not drop below the highs of the two previous bars.
                    if (ep > low && af + Step <= Maximum)
                    {
                        af += Step;
                    }

                    if (low < dataLow[i + 1] && i == dataClose.Count - 2)
                    {
                        sar = sars[i + 1];
                    }
                    previous = dataHigh[i + 1];
                    if (sar < previous)
                    {
                        sar = previous;
                    }

                    previous = dataHigh[i + 2];
                    if (sar < previous)
                    {
                        sar = previous;
                    }
                    if (sar < high)
                    {
                        SaveState(i, false, af, min, high, ep, sar);
                        af = Step;
                        isLongPosition = true;
                        ep = high;
                        max = high;
                        sars[i] = min;
                        continue;
                    }

                    if (ep > low)
                    {
                        min = low;
                        ep = low;
                    }
                }
                // Reached only when no reversal happened on this bar.
                sars[i] = sar;
            }

            // The list is rebuilt from scratch on each call, so its length always equals the close
            // count at calculation time.
            listParabolicSAR.Clear();
            for (int j = 0; j < sars.Length; j++)
            {
                listParabolicSAR.Add(sars[j]);
            }
        }

        /// <summary>
        /// Records the trend state taken on at a reversal: index, direction, factor, low and high
        /// extremes, extreme point and the current sar variable. At the top-of-loop reversals that
        /// sar value is still left over from an earlier bar.
        /// </summary>
        private void SaveState(int index, bool isLong, double af, double extremeB, double extremeA, double ep, double sar)
        {
            lastIndex = index;
            lastIsLong = isLong;
            lastAf = af;
            lastExtremeB = extremeB;
            lastExtremeA = extremeA;
            lastEp = ep;
            lastSar = sar;
        }

        //最重要的函数，指标计算、画图，必须完成的函数，不然错误
        public override void Draw(Convertor convertor, Graphics g, int start, int end, Rectangle map, float nowx, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, System.Drawing.Font font)
        {
            // end is clamped to the last computed value, and fewer than two visible values draws
            // nothing.
            end = Math.Min(end, listParabolicSAR.Count - 1);
            int count = end - start + 1;
            if (count < 2)
            {
                return;
            }

            int width = map.Width;

            for (int i = 0; i < count - 1; i++)
            {
                // The map width is split into count-1 equal steps, so the first point sits on the
                // left edge. Each value is converted to a y pixel by the convertor and drawn as a
                // 4-pixel circle centred there.
                float x = map.Left + i * ((float)width / (float)(count - 1));
                float y = convertor.Value2Pix(listParabolicSAR[start + i]);
                g.DrawEllipse(pen1, x - 2, y - 2, 4, 4);
            }
        }

        public override System.Windows.Forms.DialogResult ShowParaMeterDialog()
        {
            // The dialog is handed this instance, and its result is returned to the caller
            // unchanged.
            frmParabolicSARDialog d = new frmParabolicSARDialog();
            d.indicator = this;
            System.Windows.Forms.DialogResult result = d.ShowDialog();

            return result;
        }
    }
}
