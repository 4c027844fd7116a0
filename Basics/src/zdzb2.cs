/*
 * Computes an oscillator equal to the difference between two Tool.Average results of the close
 * (nDays1 and nDays2), plus a further Tool.Average of that difference over MAnDays. It draws the
 * difference as bars and the smoothed line over it on a shared scale. FindBuy and FindSell scan
 * the difference series for troughs below zero and peaks above zero that diverge from the close.
 * FindPOI merges their results into dataPOI in bar order, with positive indices for buys and
 * negated ones for sells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// 指标名: ZDZB2
    /// 中文名:指标2
    /// 英文名称:ZDZB2
    /// 缩略名:
    /// 
    /// 类型:内在型
    /// 
    /// </summary>
    public class ZDZB2 : IndicatorObject
    {
        public override string GetTypeName()
        {
            return ("ZDZB2");
        }
        /// <summary>
        /// 保存指标结果的序列
        /// </summary>
        public List<double> listData = new List<double>();
        public List<double> listMA = new List<double>();
        /// <summary>
        /// 指标的使用参数
        /// </summary>
        public Pen pen1 = new Pen(Color.Yellow);
        public Pen pen2 = new Pen(Color.Red);
        /// <summary>
        /// The periods are doubles but are cast to int where they serve as loop starts. nDays2 sets
        /// the first bar that FindBuy and FindSell examine.
        /// </summary>
        public double nDays1 = 5;
        public double nDays2 = 34;
        public double MAnDays = 5;

        public ZDZB2()
        {
        }
        /// <summary>
        /// Copies parameters onto m; pen colours are assigned, not the Pen objects themselves.
        /// </summary>
        public void ClonePara(ZDZB2 m)
        {
            m.nDays1 = nDays1;
            m.nDays2 = nDays2;
            m.MAnDays = MAnDays;

            m.pen1.Color = pen1.Color;
            m.pen2.Color = pen2.Color;

            m.ktype = ktype;
        }

        /// <summary>
        /// 得到指标的名称 
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return ("ZDZB2" + "(" + nDays1.ToString() + ", " + nDays2.ToString() + ")");
        }
        
        /// <summary>
        /// 把指标参数保存到文件对象fs中
        /// </summary>
        /// <param name="fs"></param>
        public override void SavePara(System.IO.StreamWriter fs)
        {
            // Seven lines whose order ReadPara and ReadPara2 rely on.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays1.ToString());
            fs.WriteLine(nDays2.ToString());
            fs.WriteLine(MAnDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(ktype.ToString());
        }
        /// <summary>
        /// 从文件对象fs中读出指标的参数
        /// </summary>
        /// <param name="fs">文件指针</param>
        public override void ReadPara(System.IO.StreamReader fs)
        {
            fs.ReadLine(); //jump over get TypeName()
            fs.ReadLine(); //jump over get Name()
            // Read back in the same order SavePara wrote them.
            nDays1 = double.Parse(fs.ReadLine());
            nDays2 = double.Parse(fs.ReadLine());
            MAnDays = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        
        public override void ReadPara2(System.IO.StreamReader fs)
        {
            fs.ReadLine();
            // Skips only the name line, so the type-name line must already have been consumed.
            nDays1 = double.Parse(fs.ReadLine());
            nDays2 = double.Parse(fs.ReadLine());
            MAnDays = double.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Just for INDICATORS
        /// </summary>
        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
                return;

            // Both series are rebuilt on every call.
            listData.Clear();
            listMA.Clear();
            List<double> xxx = stock.dataClose;
            List<double> ss = Tool.Average(nDays1, xxx);
            List<double> sss = Tool.Average(nDays2, xxx);
            // Iterates over the nDays1 result and indexes the nDays2 result at the same positions,
            // so the two lists are expected to have equal length.
            for (int i = 0; i < ss.Count; i++ ) {
                listData.Add((ss[i] - sss[i]));
            }

            // Smoothed over MAnDays, then FindPOI runs on the new data.
            listMA = Tool.Average(MAnDays, listData);
            FindPOI();
        }
        
        //最重要的函数，指标计算、画图，必须完成的函数，不然错误
        public override void Draw(Graphics g0, int start, int end, Rectangle map, System.Drawing.Font font)
        {
            double maxValue = 0;
            double minValue = 0;
            // This call fills maxValue and minValue by reference, and the next call reuses them so
            // the bars and the smoothed line share one vertical scale.
            DrawIndex(g0, start, end, map, listData, DrawType.bar, pen1, Pens.White, font, GetName(), true, ref maxValue, ref minValue);
            DrawIndex(g0, start, end, map, listMA, pen2, Pens.White, font, "", maxValue, minValue, false, 0, 0, false);

            DrawPOI(g0, font, start, end, map, listMA, maxValue, minValue);
            
        }

        public override System.Windows.Forms.DialogResult ShowParaMeterDialog()
        {
            frmZDZB2Dialog d = new frmZDZB2Dialog();
            d.indicator = this;
            System.Windows.Forms.DialogResult result = d.ShowDialog();

            return result;
        }

        public override void FindPOI()
        {
            dataPOI.Clear();
            List<int> buy = FindBuy();
            List<int> sell = FindSell();
            // One slot per bar: 1 marks a buy, -1 a sell and 0 nothing. Marking through this array
            // also folds any index reported more than once into a single entry.
            List<int> bsStatus=new List<int>();
            int i;
            for (i = 0; i < listData.Count; i++)
            {
                bsStatus.Add(0);
            }

            for (i = 0; i < buy.Count; i++)
            {
                bsStatus[buy[i]]=1;
            }

            for (i = 0; i < sell.Count; i++)
            {
                // Sell results are negated indices, so negating them again recovers the bar. Sells
                // are applied after buys, so a bar found by both ends up as a sell.
                bsStatus[-sell[i]]=-1;
            }

            // Emitting in index order leaves dataPOI sorted by bar, with the sign giving the
            // direction.
            for (i = 0; i < bsStatus.Count; i++)
            {
                if (bsStatus[i] == 1)
                    dataPOI.Add(i);
                if (bsStatus[i] == -1)
                    dataPOI.Add(-i);
            }
        }

        /// <summary>
        /// Finds bullish divergence: three successive troughs of the difference series below zero,
        /// where each later trough is higher than the one before while the close at the later
        /// trough is lower.
        /// </summary>
        public List<int> FindBuy()
        {
            List<int> dataXXX = new List<int>();
            dataXXX.Clear();
            List<int> result2 = new List<int>();
            int j = 0;
            int k = 0;
            for (int i = (int)nDays2; i < listData.Count; i++)
            {
                // j counts falling bars and k counts rising bars. Once either count reaches 3,
                // each further move in that direction resets the opposite count, so j reaches 5
                // only within a mostly falling stretch.
                if (listData[i]<listData[i-1])
                {
                    j++;
                    if (j>=3)
                    {
                        k=0;
                    }
                }
                else if (listData[i]>listData[i-1])
                {
                    k++;
                    if (k>=3)
                    {
                        j=0;
                    }
                }
                if (j>=5 && listData[i]<0)
                {
                    // Bar i-1 is a local trough: lower than both of its neighbours.
                    if (listData[i] > listData[i-1] && listData[i-1]<listData[i-2])
                    {
                        dataXXX.Add(i-1);
                        if (dataXXX.Count>=2)
                        {
                            // Two troughs within 30 bars are merged, keeping the lower one. If the
                            // newer one is lower, the older one is dropped and the fall count j
                            // restarts.
                            if (dataXXX[dataXXX.Count-1]-dataXXX[dataXXX.Count-2]<=30)
                            {
                                if ( listData[dataXXX[dataXXX.Count-1]] > listData[dataXXX[dataXXX.Count-2]] )
                                {
                                    dataXXX.RemoveAt(dataXXX.Count-1);
                                }
                                else
                                {
                                    dataXXX.RemoveAt(dataXXX.Count-2);
                                    j=0;
                                }
                            }
                        }
                        if (dataXXX.Count>=3)
                        {
                            List<double> closes = GetTargetDataList(TargetData.Close);
                            // For example, trough values -3, -5, -4 with closes 12, 11, 10 pass,
                            // because the oscillator's last trough rose while the close kept
                            // falling, and the middle trough fell along with the close.
                            if (listData[dataXXX[dataXXX.Count-1]] > listData[dataXXX[dataXXX.Count-2]] 
                                && closes[dataXXX[dataXXX.Count-1]] < closes[dataXXX[dataXXX.Count-2]]
                                && listData[dataXXX[dataXXX.Count-2]] < listData[dataXXX[dataXXX.Count-3]] 
                                && closes[dataXXX[dataXXX.Count-2]] < closes[dataXXX[dataXXX.Count-3]])
                            {
                                // Reports the bar after the trough, which is the current bar i.
                                result2.Add(dataXXX[dataXXX.Count-1] + 1);
                            }
                        }
                    }
                }
            }
            return result2;
        }

        /// <summary>
        /// Mirror of FindBuy for bearish divergence. Rises are counted only while the value is
        /// above zero, and a signal needs just the last two peaks: the newer peak has a higher
        /// close but a lower oscillator value.
        /// </summary>
        public List<int> FindSell()
        {
            List<int> dataXXX = new List<int>();
            dataXXX.Clear();
            List<int> result = new List<int>();
            int j = 0;
            int k = 0;
            for (int i = (int)nDays2; i < listData.Count; i++)
            {
                if (listData[i]<listData[i-1])
                {
                    j++;
                    if (j>=3)
                    {
                        k=0;
                    }
                }
                else if (listData[i]>listData[i-1] && listData[i]>0)
                {
                    k++;
                    if (k>=3)
                    {
                        j=0;
                    }
                }
                if (k>=5 && listData[i]>0)
                {
                    // Bar i-1 is a local peak: higher than both of its neighbours.
                    if (listData[i]<listData[i-1] && listData[i-1]>listData[i-2])
                    {
                        dataXXX.Add(i-1);
                        if (dataXXX.Count>=3)
                        {
                            List<double> closes = GetTargetDataList(TargetData.Close);
                            if (closes[dataXXX[dataXXX.Count-1]] > closes[dataXXX[dataXXX.Count-2]] 
                                && listData[dataXXX[dataXXX.Count-1]] < listData[dataXXX[dataXXX.Count-2]])
                            {
                                // Stored as the negated index of the bar after the peak, that is
                                // -i, which FindPOI then decodes.
                                result.Add(-dataXXX[dataXXX.Count-1]-1);
                            }
                        }
                    }
                }
            }
            dataXXX = result;
            return result;
        }

    }
}
