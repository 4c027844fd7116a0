/*
 * Computes an ATR-style series from a stock's high, low and close lists, draws it as bars, and
 * marks crossing points on it. CalculateALL builds a per-bar range list, passes it through
 * Tool.Average and then calls FindPOI, so the marks are rebuilt from the new series on each
 * calculation. Draw reads listData and dataPOI, which CalculateALL fills. SavePara writes eight
 * lines in a fixed order that ReadPara and ReadPara2 read back, so the three must change together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using myStockLib;
using System.Windows.Forms;

namespace Basics
{
    public class ATR : IndicatorObject
    {
        public List<double> listData = new List<double>();//输出数值
        public Pen pen1 = new Pen(Color.White);//输出符号颜色
        public double nDays = 14;

        public override string GetTypeName() 
        {
            return "基础指标";
        }
        /// <summary>
        /// Multiplier applied to each bar's range from the second bar on; the first bar's high
        /// minus low is not multiplied by it.
        /// </summary>
        public double C = 3; //波动幅度

        public ATR()//构造函数
        {
        }

        /// <summary>
        /// Copies this object's settings into m, not the other way round; only the pen colour is
        /// copied, so m keeps its own Pen object, and C is not copied.
        /// </summary>
        public void ClonePara(ATR m)//依据提供的参考对象改变参数值
        {
            m.nDays = this.nDays;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.pen1.Color = this.pen1.Color;
            m.ktype = this.ktype;
        }

        public override String GetName()//输出名称
        {
            return "ATR(" + nDays.ToString() + ")";
        }


        public override void SavePara(StreamWriter fs)//保存当前的显示参数
        {

            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            fs.WriteLine(this.nDays.ToString());
            fs.WriteLine(Color2String(this.pen1.Color));
            fs.WriteLine(this.Longterm.ToString());
            fs.WriteLine(this.Midterm.ToString());
            fs.WriteLine(this.Shortterm.ToString());
            fs.WriteLine(this.ktype.ToString());//k线周期
        }

        /// <summary>
        /// Must read the same lines SavePara writes, in the same order, skipping the type and name
        /// lines; a line that is not an integer makes int.Parse throw.
        /// </summary>
        public override void ReadPara(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//类型名称已经读过了 忽略
            fs.ReadLine();//指标名称已经读过了 忽略
            this.nDays = int.Parse(fs.ReadLine());
            this.pen1.Color = String2Color(fs.ReadLine());
            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期        
        }
        /// <summary>
        /// Skips only one line before nDays, so it expects the stream to be one line further on
        /// than ReadPara does.
        /// </summary>
        public override void ReadPara2(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//指标类型
            this.nDays = int.Parse(fs.ReadLine());
            this.pen1.Color = String2Color(fs.ReadLine());
            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期        
        }

        public override void CalculateALL() //根据已有数据和当前的指标参数更新输出值
        {
            if (null == this.stock) return;
            if (this.stock.dataClose.Count == 0) return;


            listData.Clear();

            List<double> aa = stock.dataHigh;
            List<double> bb = stock.dataLow;
            List<double> cc = stock.dataClose;

            for (int i = 0; i < stock.dataClose.Count; i++)
            {
                // Each later bar takes the largest of high minus low and the two gaps from the
                // previous close, times C. Example: high 10, low 9 and previous close 8.5 give
                // max(1, 1.5, 0.5) = 1.5, and 1.5 × 3 = 4.5.
                if (i >= 1)
                {
                    double d1 = aa[i] - bb[i];
                    double d2 = Math.Abs(aa[i] - cc[i - 1]);
                    double d3 = Math.Abs(bb[i] - cc[i - 1]);
                    listData.Add(Math.Max(d1,Math.Max(d2,d3))*C);
                }
                else
                {
                    // Bar 0 has no previous close, so only its high-low range is used, without C.
                    listData.Add((aa[0] - bb[0]));
                }
            }

            // The list returned by Tool.Average replaces listData, and FindPOI then reads it.
            listData=Tool.Average((int)nDays,listData);

            FindPOI();
        }

        //绘制指标图形
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            double vSingleMax = 0;
            double vSingleMin = 0;
            // vSingleMax and vSingleMin go to DrawIndex by ref and are then passed to DrawPOI, so
            // the marks use whatever values DrawIndex leaves in them.
            this.DrawIndex(g0, start, end, map, this.listData, DrawType.bar, pen1, Pens.White, font, GetName(),true,ref vSingleMax,ref vSingleMin);

            if (IsDrawPOI)
            {
                DrawPOI(g0, font, start, end, map, this.listData, vSingleMax, vSingleMin);
            }       
        }




        public override DialogResult ShowParaMeterDialog()//显示设置参数的窗口
        {
            frmATRDialog frm = new frmATRDialog();
            frm.indicator = this;

            return frm.ShowDialog();
        }




        /// <summary>
        /// Compares each next close with two bands built from recent closes and listData: the
        /// lowest close plus listData[i], and the highest close minus listData[i]. Bar indices are
        /// stored signed, positive for a close above the first band and negative for one below the
        /// second. The loop stops one short of the end because it reads close i+1.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            List<double> data2 = new List<double>();
            for (int i = 0; i < listData.Count - 1; i++)
            {




                data2.Add(stock.dataClose[i]);

                // With nDays 14 the first check is at i 14, when data2 holds closes 0 to 14;
                // RemoveAt(0) then drops one close per step, so each later check sees the last
                // nDays+1 closes ending at bar i.
                if (i >= nDays)
                {
                    double vmin = Tool.FindMin(data2)+ listData[i];
                    double vmax = Tool.FindMax(data2) - listData[i];

                    data2.RemoveAt(0);

                    // A crossing is recorded only when dataPOI is empty or its last entry has the
                    // other sign, so repeats in one direction are dropped and the entries
                    // alternate; continue skips the downside test for this bar.
                    if (stock.dataClose[i+1] > vmin)
                    {
                        if (dataPOI.Count == 0)
                        {
                            dataPOI.Add((i + 1));
                        }
                        else if (dataPOI[dataPOI.Count - 1] < 0)
                        {
                            dataPOI.Add((i + 1));
                        }
                        continue;
                    }

                    if (stock.dataClose[i + 1] < vmax)
                    {
                        if (dataPOI.Count == 0)
                        {
                            dataPOI.Add(-(i + 1));
                        }
                        else if (dataPOI[dataPOI.Count - 1] > 0)
                        {
                            dataPOI.Add(-(i + 1));
                        }
                    }
                }
            }
        }
    }
}
