/*
 * Computes a moving average of the stock's target series, records the bars where the close crosses
 * it, and draws it as a line over the main chart. CalculateALL fills listData and then calls
 * FindPOI, so FindPOI and Draw both work from the last calculation. SavePara writes the settings
 * as text lines in the exact order ReadPara2 reads them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// Simple moving average of GetTargetDataList() over nDays bars (Tool.Average), one value per
    /// bar. A close crossing above the average is a buy, crossing below a sell.
    /// </summary>
    public class MovingAverage : IndicatorObject
    {
        public List<double> listData = new List<double>();//输出数值
        public Pen pen1 = new Pen(Color.Yellow);//输出符号颜色

        public override string GetTypeName()
        {
            return "MovingAverage";
        }

        public MovingAverage()//构造函数
        {
        }

        public override String GetName()//输出名称
        {
            return "MA" + "(" + nDays.ToString() + ")";
        }

        public override void SavePara(StreamWriter fs)//保存当前的显示参数
        {
            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            // ReadPara2 parses these lines by position, so any added or reordered line must change
            // there too; a missing line makes int.Parse or Enum.Parse throw.
            fs.WriteLine(this.nDays.ToString());
            fs.WriteLine(Color2String(this.pen1.Color));
            fs.WriteLine(this.Longterm.ToString());
            fs.WriteLine(this.Midterm.ToString());
            fs.WriteLine(this.Shortterm.ToString());
            fs.WriteLine(this.ktype.ToString());//k线周期
        }

        public override void ReadPara(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//类型名称
            ReadPara2(fs);
        }

        public override void ReadPara2(StreamReader fs)//读取存储的显示参数
        {
            // The name line is read and discarded, so on reload it never sets nDays.
            fs.ReadLine();//指标名称
            this.nDays = int.Parse(fs.ReadLine());
            this.pen1.Color = String2Color(fs.ReadLine());
            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期
        }

        /// <summary>
        /// Copies from this object into m, not the other way round; listData is not copied, so m
        /// has no values until its own CalculateALL runs.
        /// </summary>
        public void ClonePara(MovingAverage m)//依据提供的参考对象改变参数值
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }

        public override void CalculateALL() //根据已有数据和当前的指标参数更新输出值
        {
            // Either early return leaves listData and dataPOI as the last successful run left
            // them.
            if (null == this.stock) return;
            if (this.stock.dataClose.Count == 0) return;

            listData = Tool.Average(nDays, GetTargetDataList());
            FindPOI();
        }

        public override void FindPOI()
        {
            dataPOI.Clear();
            // Starts at nDays so i - 1 stays in range and the warm-up bars are skipped. With nDays
            // 5, if at i = 7 the close is 10.2 against an average of 10.0, and at i = 6 it was 9.9
            // against 9.95, then 7 is added; the reverse cross adds -7, so the sign gives the
            // direction.
            for (int i = nDays; i < listData.Count; i++)
            {
                if (stock.dataClose[i] > listData[i] && stock.dataClose[i - 1] <= listData[i - 1])
                    dataPOI.Add(i);
                else if (stock.dataClose[i] < listData[i] && stock.dataClose[i - 1] >= listData[i - 1])
                    dataPOI.Add(-i);
            }
        }

        //绘制指标图形(主图叠加)
        public override void Draw(Convertor convertor, Graphics g, int start, int end, Rectangle map, float nowx,
            bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel,
            Font font)
        {
            end = Math.Min(end, this.listData.Count - 1);
            int length = end - start + 1;
            // Fewer than two points give no segment, and length - 1 would be zero in the x step
            // below.
            if (length < 2)
            {
                return;
            }

            float beginX = map.Left;
            float beginY = convertor.Value2Pix(this.listData[start]);
            for (int i = 1; i < length; i++)
            {
                // Points are spaced evenly across map.Width: with map.Left 0, Width 300 and length
                // 4, x is 0, 100, 200, 300.
                float endX = map.Left + i * ((float)map.Width / (length - 1));
                float endY = convertor.Value2Pix(this.listData[start + i]);
                g.DrawLine(this.pen1, beginX, beginY, endX, endY);
                beginX = endX;
                beginY = endY;
            }
        }
    }
}
