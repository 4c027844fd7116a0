/*
 * Computes the per-bar percent change of closes passed through Tool.EMA three times, and a second
 * Tool.EMA pass of that result. It draws both lines and saves and loads its parameters as text
 * lines. SavePara writes seven lines: type name, display name, nDays, MAnDays, two colors and
 * ktype. ReadPara skips the first two of these lines and ReadPara2 skips only one, then both parse
 * the rest in the same order. listData and listMA reflect new parameters only after CalculateALL
 * runs again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using myStockLib;

namespace Basics
{
    public class TRIX : IndicatorObject
    {
        public override string GetTypeName()
        {
            String s = "TRIX指标";
            return s;
        }

        public List<double> listData = new List<double>();
        public List<double> listMA = new List<double>();

        public Pen pen1 = new Pen(Color.White);
        public Pen pen2 = new Pen(Color.Orange);

        public int nDays = 12;
        public int MAnDays = 9;

        public TRIX()
        {
        }

        /// <summary>
        /// Copies this instance's settings into m, setting colors on m's own pens rather than
        /// sharing pen objects.
        /// </summary>
        public void ClonePara(TRIX m)
        {
            m.nDays = this.nDays;
            m.MAnDays = this.MAnDays;
            m.pen1.Color = this.pen1.Color;
            m.pen2.Color = this.pen2.Color;
            m.ktype = this.ktype;
        }

        public override string GetName()
        {
            String s = "TRIX指标： 参数[" + nDays + "," + MAnDays + "]";
            return s;
        }

        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(this.GetTypeName());
            fs.WriteLine(this.GetName());

            fs.WriteLine(nDays.ToString());
            fs.WriteLine(MAnDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Color2String(pen2.Color));
            fs.WriteLine(ktype.ToString());
        }

        /// <summary>
        /// Int32.Parse throws if a line is malformed or if ReadLine returns null at the end of the
        /// stream.
        /// </summary>
        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();

            nDays = Int32.Parse(fs.ReadLine());
            MAnDays = Int32.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();

            nDays = Int32.Parse(fs.ReadLine());
            MAnDays = Int32.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            pen2.Color = String2Color(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void CalculateALL()
        {
            // With no data the method returns early, so the previous lists are left as they were.
            if (stock == null || stock.dataClose.Count == 0) return;

            listData.Clear();
            listMA.Clear();

            List<Double> close = stock.dataClose;
            List<Double> EMAData;
            EMAData = Tool.EMA(nDays, close);

            // All three smoothing passes use the same nDays.
            EMAData = Tool.EMA(nDays, EMAData);
            EMAData = Tool.EMA(nDays, EMAData);

            // The leading 0 keeps listData index-aligned with the bars. A previous value of 10 and
            // a current value of 10.1 give 1.0.
            listData.Add(0);
            for (int i = 1; i < EMAData.Count; i++)
            {
                listData.Add((EMAData[i] - EMAData[i - 1]) / EMAData[i - 1] * 100);
            }

            listMA = Tool.EMA(MAnDays, listData);
        }

        public override void Draw(Graphics g0, Int32 start, Int32 end, Rectangle map, Font font)
        {

            Double maxvalue=0;
            Double minvalue=0;

            // maxvalue and minvalue are passed by ref so this call can set them, and the second
            // call receives whatever they hold afterwards.
            DrawIndex(g0, start, end, map, listData,DrawType.line, pen1, Pens.White,font,this.GetName(),true,ref maxvalue,ref minvalue);

            DrawIndex(g0, start, end, map, listMA, pen2, Pens.White, font, "", maxvalue, minvalue, false, 0.0, 0.0, true); 

            return;

        }

        #region IndicatorObject 成员

        public override DialogResult ShowParaMeterDialog()
        {
            frmTRIXDialog frmDialog = new frmTRIXDialog();
            frmDialog.indicator = this;
            DialogResult ret = frmDialog.ShowDialog();
            return ret;
        }

        /// <summary>
        /// No points of interest are produced for this indicator.
        /// </summary>
        public override void FindPOI()
        {

        }


        #endregion
    }
}
