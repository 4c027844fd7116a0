/*
 * Marks a price gap on the last bar only: CalculateALL compares the last bar's open with the
 * previous bar's high and low and stores at most one entry in dataPOI. FindPOI and Draw have empty
 * bodies, so that entry is the only output. SavePara writes three lines; ReadPara reads all three,
 * while ReadPara2 skips one line and then reads ktype.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
    public class Gap : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "基础指标";
        }

        public Gap()//构造函数
        {
        }

        public void ClonePara(Gap m)//依据提供的参考对象改变参数值
        {
            m.ktype = this.ktype;
        }

        public override String GetName()//输出名称
        {
            return "跳空_Gap";
        }


        public override void SavePara(StreamWriter fs)//保存当前的显示参数
        {

            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            fs.WriteLine(this.ktype.ToString());//k线周期
        }

        public override void ReadPara(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();//类型名称已经读过了 忽略
            fs.ReadLine();//指标名称已经读过了 忽略
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期           
        }
        public override void ReadPara2(StreamReader fs)//读取存储的显示参数
        {
            fs.ReadLine();
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());//k线周期            
        }

        public override void CalculateALL() //根据已有数据和当前的指标参数更新输出值
        {
            if (null == this.stock) return;
            // With 60 or fewer bars dataPOI is cleared and nothing is marked.
            dataPOI.Clear();
            if (this.stock.dataClose.Count <= 60) return;


            // n is the last bar index. Example: previous high 10.00 and open 10.15 give 0.15 /
            // 10.00 = 0.015, above 0.01, so +n is stored; an open more than 1% below the previous
            // low stores -n instead.
            int n = this.stock.dataOpen.Count - 1;
            if ((this.stock.dataOpen[n] - this.stock.dataHigh[n - 1]) / this.stock.dataHigh[n - 1] > 0.01)
            {
                dataPOI.Add(n);
            }
            else if ((this.stock.dataLow[n - 1] - this.stock.dataOpen[n]) / this.stock.dataLow[n - 1] > 0.01)
            {
                dataPOI.Add(-n);
            }
        }

        public override void FindPOI()
        {
        }
        //绘制指标图形
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {

        }




        public override DialogResult ShowParaMeterDialog()//显示设置参数的窗口
        {
            frmParaDialog frm = new frmParaDialog();
            frm.indicator = this;

            return frm.ShowDialog();
        }

    }
}
