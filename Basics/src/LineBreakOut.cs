using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
    /// <summary>
    /// Checks only the last bar against the trend lines of the 50 bars before it: a close
    /// breaking above the upper line (findUPLine) is a buy, breaking below the lower line
    /// (findDownLine) a sell.
    /// </summary>
    public class LineBreakOut : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "LineBreakOut";
        }

        public LineBreakOut()//构造函数
        {
        }

        public void ClonePara(LineBreakOut m)//依据提供的参考对象改变参数值
        {
            m.ktype = this.ktype;
        }

        public override String GetName()//输出名称
        {
            return "趋势线突破_LineBreakOut";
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
            dataPOI.Clear();
            if (this.stock.dataClose.Count <= 60) return;

            int i = stock.dataClose.Count - 1;
            int istart = i - 50;

            TrendLine up = stock.findUPLine(istart, i - 1);
            // endvalue 0 means no line was found, as DrawTrendLine reads it.
            if (up.endvalue != 0 && stock.dataClose[i] > stock.LineValue(up, i) && stock.dataClose[i - 1] <= stock.LineValue(up, i - 1))
            {
                dataPOI.Add(i);
                return;
            }
            TrendLine down = stock.findDownLine(istart, i - 1);
            if (down.endvalue != 0 && stock.dataClose[i] < stock.LineValue(down, i) && stock.dataClose[i - 1] >= stock.LineValue(down, i - 1))
            {
                dataPOI.Add(-i);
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
