/*
 * Computes a moving median of a price series over nDays bars and draws it, either through
 * DrawIndex or as a polyline placed by a Convertor. CalculateALL keeps a window of the latest
 * nDays values, sorts a copy with BubbleSort and takes the middle element, writing 0 until the
 * window is full. The Convertor overload draws from listData alone and clamps the requested range
 * to it. SavePara, ReadPara and ReadPara2 share one eight-line layout; ReadPara skips two leading
 * lines and ReadPara2 skips one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using myStockLib;
using System.Windows.Forms;

namespace Basics
{
    public class MovingMedian : IndicatorObject
    {
        public List<double> listData = new List<double>();//输出数值
        public Pen pen1 = new Pen(Color.GreenYellow);//输出符号颜色

        public override string GetTypeName() 
        {
            return "基础指标";
        }


        public MovingMedian()//构造函数
        {
        }

        public override String GetName()//输出名称
        {
            return "MovingMedian@Price" + "(" + nDays.ToString() + ")";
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
        public override void ReadPara2(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();
            this.nDays = int.Parse(fs.ReadLine());
            this.pen1.Color = String2Color(fs.ReadLine());
            this.Longterm = int.Parse(fs.ReadLine());
            this.Midterm = int.Parse(fs.ReadLine());
            this.Shortterm = int.Parse(fs.ReadLine());
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期            
        }

        /// <summary>
        /// Copies this object's settings into m; only the pen colour is copied, so m keeps its own
        /// Pen object.
        /// </summary>
        public void ClonePara(MovingMedian m)//依据提供的参考对象改变参数值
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
            if (null == this.stock) return;
            if (this.stock.dataClose.Count == 0) return;


            this.listData.Clear();


            // listValue is whatever GetTargetDataList returns when called without a target;
            // listData gets one entry per value in it.
            List<double> listValue = GetTargetDataList();

            List<double> valueListInDays = new List<double>();


            for (int i = 0; i < listValue.Count; i++)
            {

                valueListInDays.Add(listValue[i]);

                // ToArray makes a separate array, so sorting it leaves the window in arrival order
                // and RemoveAt(0) still drops the oldest value.
                if (valueListInDays.Count == nDays)
                {
                    double[] listMEDIAN = BubbleSort(valueListInDays.ToArray());
                    // Index nDays/2 is the middle for odd nDays (5 gives index 2) and the upper of
                    // the two middle values for even nDays (4 gives index 2, the third of four).
                    listData.Add(listMEDIAN[nDays / 2]);

                    valueListInDays.RemoveAt(0);
                }
                else
                {
                    // Until the window fills, the first nDays-1 outputs are 0.
                    listData.Add(0);
                }
            }//end for i

        }
        //绘制指标图形
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            DrawIndex(g0, start, end, map, this.listData, DrawType.singlebar, pen1, Pens.White, font, "M@P", true);
        }

        //绘制指标图形
        public override void Draw(Convertor convertor, Graphics g, int start, int end, Rectangle map, float nowx,
            bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel,
            Font font)
        {


            // Clamps end to the last listData index; with fewer than two points there is no
            // segment to draw.
            end = Math.Min(end, this.listData.Count - 1);
            int length = end - start + 1;
            if (length < 2)
            {
                return;
            }
            int xTotalPixel = map.Width;//绘图区域宽度
            int yTotalPixel = map.Height;//绘图区域高度
            float max_min = (float)Math.Max(0.1, max - min);//最大值与最小值的差值

            float y1 = map.Height - xLabelHeight;
            float beginX = map.Left;
            float beginY = convertor.Value2Pix(this.listData[start]);

            // Each pass draws one segment from the previous point to the next, so length points
            // give length-1 segments.
            for (int i = 1; i < length; i++)
            {
                // Points are spread evenly across the whole width: with width 400 and length 5
                // each step is 100 pixels, from map.Left to map.Left + 400.
                float endX = map.Left + i * ((float)xTotalPixel / (length - 1));
                float endY = convertor.Value2Pix(this.listData[start + i]);

                g.DrawLine(this.pen1, beginX, beginY, endX, endY);

                beginX = endX;
                beginY = endY;
            }
        }

        public override DialogResult ShowParaMeterDialog()//显示设置参数的窗口
        {
            frmMovingMedianDialog frm = new frmMovingMedianDialog();
            frm.indicator = this;

            return frm.ShowDialog();
        }


        /// <summary>
        /// Sorts ascending in place and returns the same array it was given, so the caller's array
        /// is changed. Each pass moves the largest remaining value to the end, which is why the
        /// inner bound shrinks by one per pass.
        /// </summary>
        public double[] BubbleSort(double[] idata)
        {
            double[] data = idata;
            int BUBBLEn = data.Length;
            for (int buble = 0; buble < BUBBLEn; buble++)
            {
                for (int i = 0; i < BUBBLEn - buble - 1; i++)
                {
                    if (data[i] > data[i + 1])
                    {
                        double temp = data[i];
                        data[i] = data[i + 1];
                        data[i + 1] = temp;
                    }
                }

            }
            return data;
        }
    }
}
