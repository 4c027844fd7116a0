using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// K线形态 on the last bar only: a bullish engulfing bar (a rising body covering the previous
    /// falling body) is a buy, a bearish engulfing bar a sell.
    /// </summary>
    public class KPatern : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "KPatern";
        }

        public KPatern()//构造函数
        {
        }

        public void ClonePara(KPatern m)//依据提供的参考对象改变参数值
        {
            m.ktype = this.ktype;
        }

        public override String GetName()//输出名称
        {
            return "K线形态_KPatern";
        }

        public override void SavePara(StreamWriter fs)//保存当前的显示参数
        {
            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            fs.WriteLine(this.ktype.ToString());//k线周期
        }

        public override void ReadPara(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//类型名称
            ReadPara2(fs);
        }

        public override void ReadPara2(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//指标名称
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期
        }

        public override void CalculateALL() //根据已有数据和当前的指标参数更新输出值
        {
            if (null == this.stock) return;
            // The list is cleared before the length check, so a series of fewer than two bars
            // keeps no old markers.
            dataPOI.Clear();
            if (this.stock.dataClose.Count < 2) return;

            int n = this.stock.dataClose.Count - 1;
            double o0 = stock.dataOpen[n - 1], c0 = stock.dataClose[n - 1];
            double o1 = stock.dataOpen[n], c1 = stock.dataClose[n];
            // Bullish engulfing means the previous bar fell, the last bar rose, and the last body
            // covers the previous one. For example, an open of 10 and close of 9, then an open of
            // 8.9 and close of 10.2, give a buy.
            if (c0 < o0 && c1 > o1 && o1 <= c0 && c1 >= o0)
            {
                dataPOI.Add(n);
            }
            else if (c0 > o0 && c1 < o1 && o1 >= c0 && c1 <= o0)
            {
                // Here n is at least 1, so the sign always shows the direction.
                dataPOI.Add(-n);
            }
        }

        public override DialogResult ShowParaMeterDialog()//显示设置参数的窗口
        {
            frmParaDialog frm = new frmParaDialog();
            frm.indicator = this;
            return frm.ShowDialog();
        }
    }
}
