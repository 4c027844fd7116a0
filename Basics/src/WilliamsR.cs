/*
 * Builds a Williams %R line for period WR1, plus six neighbouring-period lines (WR1-3 to WR1+3),
 * and plots them together with buy and sell thresholds. CalculateALL fills all seven series
 * through GetWillR and then calls FindPOI, which scans the main series for threshold crossings and
 * records alternating buy and sell bar indices in dataPOI. Draw plots the six neighbouring lines
 * as dotted lines, the main line with pen1 and the two threshold levels, and then optionally the
 * points of interest. Parameters are saved and read back as text lines in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// 指标名: WilliamsR
    /// 中文名:威廉指标
    /// 英文名称:WilliamsR
    /// 缩略名:VR
    /// 
    /// 类型:内在型
    /// 
    /// </summary>
    public class WilliamsR : IndicatorObject
    {
        public override string GetTypeName()
        {
            return ("WilliamsR");
        }
        /// <summary>
        /// 保存指标结果的序列
        /// </summary>
        public List<double> listWillR = new List<double>();
        /// <summary>
        /// list1 to list3 hold the series for periods WR1-1, WR1-2 and WR1-3, and list4 to list6
        /// those for WR1+1, WR1+2 and WR1+3.
        /// </summary>
        public List<double> list1 = new List<double>();
        public List<double> list2 = new List<double>();
        public List<double> list3 = new List<double>();
        public List<double> list4 = new List<double>();
        public List<double> list5 = new List<double>();
        public List<double> list6 = new List<double>();

        /// <summary>
        /// 指标的使用参数
        /// </summary>
        public Pen pen1 = new Pen(Color.White);
        public Pen pen2 = new Pen(Color.Yellow);

        /// <summary>
        /// WR1 is the main period. buyValue and sellValue are the lower and upper levels whose
        /// crossings FindPOI reports.
        /// </summary>
        public int WR1 = 10;
        public int WR2 = 6;
        public double buyValue = 20;
        public double sellValue = 80;

        public WilliamsR()
        {
        }

        /// <summary>
        /// Copies this instance's parameters onto m; pen colours are assigned, not the Pen objects
        /// themselves.
        /// </summary>
        public void ClonePara(WilliamsR m)
        {
            m.WR1 = WR1;
            m.WR2 = WR2;
            m.buyValue = buyValue;
            m.sellValue = sellValue;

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
            return ("WilliamsR" + "(" + WR1.ToString() + ", " + ")");
        }

        //序列化函数，默认存储指标参数
        /// <summary>
        /// 把指标参数保存到文件对象fs中
        /// </summary>
        /// <param name="fs"></param>
        public override void SavePara(StreamWriter fs)
        {
            // Nine lines in a fixed order; ReadPara and ReadPara2 depend on this order.
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(WR1.ToString());
            fs.WriteLine(WR2.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(buyValue.ToString());
            fs.WriteLine(sellValue.ToString());
            fs.WriteLine(ktype.ToString());
        }
       
        //读出指标的参数
        /// <summary>
        /// 从文件对象fs中读出指标的参数
        /// </summary>
        /// <param name="fs">文件指针</param>
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine(); //jump over get TypeName()
            fs.ReadLine(); //jump over get Name()
            // Fields are read back in exactly the order SavePara wrote them.
            WR1 = int.Parse(fs.ReadLine());
            WR2 = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        /// <summary>
        /// 从文件对象fs中读出指标的参数,
        /// 与ReadPara不同只是指标不需要调用getTypeName() 和 GetName()
        /// </summary>
        /// <param name="fs">文件指针</param>
        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine(); //jump over get Name()
            // Same layout as ReadPara after its two header lines; only the name line is skipped
            // here.
            WR1 = int.Parse(fs.ReadLine());
            WR2 = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            buyValue = double.Parse(fs.ReadLine());
            sellValue = double.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        /// <summary>
        /// Just for INDICATORS
        /// </summary>
        public override void CalculateALL()
        {
            // All seven series are replaced, not appended to, on each call. FindPOI runs last
            // because it reads the freshly built listWillR.
            if (stock == null || stock.dataClose.Count == 0)
                return;

            List<double> close = stock.dataClose;
            List<double> high = stock.dataHigh;
            List<double> low = stock.dataLow;


            listWillR = GetWillR(WR1, close, high, low);
            // Shorter periods go into list1 to list3 and longer ones into list4 to list6, so for
            // WR1 = 10 the periods are 9, 8, 7 and 11, 12, 13.
            list1 = GetWillR(WR1 - 1, close, high, low);
            list2 = GetWillR(WR1 - 2, close, high, low);
            list3 = GetWillR(WR1 - 3, close, high, low);

            list4 = GetWillR(WR1 + 1, close, high, low);
            list5 = GetWillR(WR1 + 2, close, high, low);
            list6 = GetWillR(WR1 + 3, close, high, low);

            FindPOI();
        }

        //最重要的函数，指标计算、画图，必须完成的函数，不然错误
        public override void Draw(Graphics g0, int start, int end, Rectangle map, System.Drawing.Font font)
        {
            // The inherited penSlow and penFast are switched to dotted, which keeps the six
            // comparison lines visually distinct from the solid main line.
            penSlow.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            penFast.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // The shorter-period lines are drawn with penFast and the longer ones with penSlow.
            DrawIndex(g0, start, end, map, list1, DrawType.line, penFast, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list2, DrawType.line, penFast, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list3, DrawType.line, penFast, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);

            DrawIndex(g0, start, end, map, list4, DrawType.line, penSlow, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list5, DrawType.line, penSlow, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);
            DrawIndex(g0, start, end, map, list6, DrawType.line, penSlow, Pens.White, font, GetName(), 0, 100, false, 0, 0, false);

            // Drawn last so it sits on top. Only this call passes true together with buyValue and
            // sellValue, which are the threshold levels.
            DrawIndex(g0, start, end, map, listWillR, DrawType.line, pen1, Pens.White, font, GetName(), 0, 100, true, buyValue, sellValue, true);

            if (IsDrawPOI)
            {
                DrawPOI(g0, font, start, end, map, listWillR, 0, 100);
            }
        }

        public override System.Windows.Forms.DialogResult ShowParaMeterDialog()
        {
            frmWilliamsRDialog d = new frmWilliamsRDialog();
            d.indicator = this;
            System.Windows.Forms.DialogResult result = d.ShowDialog();

            return result;
        }

        public override void FindPOI()
        {
            dataPOI.Clear();
            // Starts at WR1 so that i-1 is always a valid index.
            for (int i = WR1; i < listWillR.Count; i++)
            {
                // Bars for which applyTimeBasedExit(i, 7) returns true are skipped before any
                // crossing test.
                if (applyTimeBasedExit(i, 7))
                {
                    continue;
                }

                // An upward cross of sellValue records a sell as the negated index, but only if
                // dataPOI is empty or its last entry is a buy. For example, with sellValue 80, a
                // previous value of 75 and a current value of 82 at bar 40 add -40.
                if (listWillR[i] >= sellValue && listWillR[i - 1] < sellValue)
                {
                    if (dataPOI.Count == 0 || dataPOI[dataPOI.Count-1] > 0 )
                    {
                        dataPOI.Add(-i);
                    }
                }
                else if(listWillR[i] <= buyValue && listWillR[i - 1] > buyValue)
                {
                    if (dataPOI.Count == 0 || dataPOI[dataPOI.Count-1] < 0 )
                    {
                        dataPOI.Add(i);
                    }
                }
            }
        }
    }
}
