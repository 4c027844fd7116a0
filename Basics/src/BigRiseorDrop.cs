/*
 * Flags whether a stock's recent closes were dominated by big daily rises or big daily drops.
 * CalculateALL scans the last max(nDays1, nDays2) closes, counts days up at least 4% and days down
 * at least 4% against the previous close, and adds at most one entry to dataPOI: the last index
 * when rises win, its negation when drops win. Parameters persist as three lines (type name, name,
 * ktype); ReadPara reads all three, while ReadPara2 skips only one line before ktype.
 */
using System;
 
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using myStockLib;

namespace Basics
{
    public class BigRiseorDrop : IndicatorObject
    {

        public override string GetTypeName()
        {
            return "BigRiseorDrop";
        }
        public BigRiseorDrop()
        {
            // The window length is the larger of nDays1 and nDays2, and nDays2 is also the minimum
            // count of big days needed to flag; the defaults give a 20-close window needing 5 such
            // days.
            this.nDays1 = 20;
            this.nDays2 = 5;
        }
        public void ClonePara(BigRiseorDrop m)
        {
            // Only ktype is copied; nDays1 and nDays2 stay as the target already has them.
            m.ktype = this.ktype;
        }
 
        public override string GetName()
        {
            return "AlernIndicator"; 
        }

        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());
            fs.WriteLine(this.ktype);
        }
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            // Enum.Parse throws if the third line is not a KType name.
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
          
        }
        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();
            this.ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }
        public override void CalculateALL()
        { 
            int iFrom, nCount,nCount1, i;
             
            this.dataPOI.Clear();
            // More closes than the window length are required so that i - 1 at the window start is
            // still a valid index.
            if (stock == null || stock.dataClose.Count<=Math.Max(nDays1,nDays2))
                return;

           
            iFrom = Math.Max(nDays1, nDays2);
            nCount = 0;
            nCount1 = 0;

            for (i = stock.dataClose.Count - iFrom; i < stock.dataClose.Count; i++)
            {
                // Days with a ratio strictly between 0.96 and 1.04 count toward neither side.
                if (stock.dataClose[i] / stock.dataClose[i - 1] >= 1.04)
                    nCount++;
                else if (stock.dataClose[i] / stock.dataClose[i - 1] <= 0.96)
                    nCount1++;
            }

            // Example with defaults: 6 rises and 2 drops in the last 20 closes adds an entry; a
            // tie, or a winning count below nDays2, adds nothing.
            if ( nCount> nCount1 && nCount >=nDays2)
            {
                this.dataPOI.Add(stock.dataClose.Count - 1);
            }
            else if ( nCount< nCount1 && nCount1 >=nDays2)
            {
                // The negative sign marks a drop: with 100 closes this stores -99.
                this.dataPOI.Add(-stock.dataClose.Count + 1);
            }
            
        }
        public override void FindPOI()
        {
             
        }
        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        { 
        }
        //弹出对话框,让用户设置指标参数,派生类**必须**实现该方法
        public override DialogResult ShowParaMeterDialog()
        {
            frmParaDialog dialog = new frmParaDialog();
            dialog.indicator = this;
            DialogResult d1 = dialog.ShowDialog();
            return d1;
        }
    }
}
