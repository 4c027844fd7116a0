/*
 * Computes a money-flow index from typical price and volume and draws it as a line on a 0 to 100
 * scale. CalculateALL clears and rebuilds listData on each call, one value per typical-price bar,
 * and Draw only reads it. SavePara writes eight lines whose order ReadPara, which skips two
 * leading lines, and ReadPara2, which skips one, must follow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using myStockLib;
using System.Windows.Forms;

namespace Basics
{
    public class MFI : IndicatorObject
    {
        public List<double> listData = new List<double>();//输出数值
        public Pen pen1 = new Pen(Color.GreenYellow);//输出符号颜色

        public override string GetTypeName() 
        {
            return "基础指标";
        }


        public MFI()//构造函数
        {
        }

        /// <summary>
        /// Copies this object's settings into m; only the pen colour is copied, so m keeps its own
        /// Pen object.
        /// </summary>
        public void ClonePara(MFI m)//依据提供的参考对象改变参数值
        {
            m.nDays = this.nDays;
            m.pen1.Color = this.pen1.Color;
            m.Shortterm = this.Shortterm;
            m.Longterm = this.Longterm;
            m.Midterm = this.Midterm;
            m.ktype = this.ktype;
        }

        public override String GetName()//输出名称
        {
            return "MFI(" + nDays.ToString() + ")";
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


            this.listData.Clear();

            List<double> valueCHLSum = GetTargetDataList(TargetData.TypicalPriceHLC);

            // Volume is indexed with the same i as the typical price, so it needs at least as many
            // entries.
            List<double> volume=GetTargetDataList(TargetData.Volume);



            for (int i = 0; i < valueCHLSum.Count; i++)
            {
                double sum1 = 0;
                double sum2 = 0;
                // The first nDays bars output 0, because the inner loop reaches back to bar
                // i-nDays, which must not be negative.
                if (i >= nDays)
                {
                    for (int j = 0; j < nDays; j++)
                    {
                        double a = valueCHLSum[i-j] * volume[i-j];
                        // A bar whose typical price rose over the bar before it adds price times
                        // volume to sum2; a flat or falling bar adds it to sum1. Example with
                        // nDays 2 at i 2: bar 2 is compared with bar 1, and bar 1 with bar 0.
                        if (valueCHLSum[i - j] > valueCHLSum[i - j - 1])//sum2 positive
                        {
                            sum2+=a;
                        }
                        else//sum1 negative
                        { 
                            sum1+=a; 
                        }                       
                    }

                    // When sum1 is zero this gives infinity or NaN, and the next line replaces it
                    // with 0; that bar then outputs 100 if sum2 is positive, else 0. Example: sum2 300
                    // and sum1 100 give rs 3, and 100 - 100/4 = 75.
                    double rs = sum2 / sum1;
                    if(sum1<=0){ rs=0; }
                    double mfi = 100 - (100 / (1 + rs));
                    if(sum1<=0 && sum2>0){ mfi=100; }
                    this.listData.Add(mfi);
                }
                else
                {
                    this.listData.Add(0);
                }

            }//end for i

        }
        //绘制指标图形
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            // Passes fixed 0 and 100 bounds and the values 20 and 80 to DrawIndex along with the
            // line series.
            DrawIndex(g0, start, end, map, this.listData, DrawType.line, pen1, Pens.White, font, GetName(), 0,100,true,20,80,true);
        }




        public override DialogResult ShowParaMeterDialog()//显示设置参数的窗口
        {
            frmMFIDialog frm = new frmMFIDialog();
            frm.indicator = this;

            return frm.ShowDialog();
        }

    }
}
