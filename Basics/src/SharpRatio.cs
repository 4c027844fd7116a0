/*
 * Computes a rolling ratio indicator over the series returned by GetTargetDataList and draws it as
 * a line. CalculateALL first turns the series into bar-to-bar percent changes. It then slides a
 * window of nDays values along them and divides Tool.CalE of the window by the square root of
 * Tool.CalD. SavePara writes eight lines in a fixed order, and ReadPara reads them back in the
 * same order. ReadPara2 reads the same layout minus the type-name line. ShowParaMeterDialog hands
 * this instance to frmSharpRatioDialog for editing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using myStockLib;
using System.IO;

namespace Basics
{
    public class SharpRatio : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "夏普比率";
        }
        public List<double> listData = new List<double>();
        public Pen pen1 = new Pen(Color.GreenYellow);
        public SharpRatio()
        {
        }

        /// <summary>
        /// Copies every parameter onto m. The computed listData is not copied.
        /// </summary>
        public void ClonePara(SharpRatio m)
        {
            m.nDays = nDays;
            m.pen1.Color = pen1.Color;
            m.Shortterm = Shortterm;
            m.Longterm = Longterm;
            m.Midterm = Midterm;
            m.ktype = ktype;
        }

        public override string GetName()
        {
            string text = "夏普比率(" + nDays.ToString() + ")";
            return text;
        }

        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(nDays.ToString());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(Longterm.ToString());
            fs.WriteLine(Midterm.ToString());
            fs.WriteLine(Shortterm.ToString());
            fs.WriteLine(ktype.ToString());
        }

        public override void ReadPara(StreamReader fs)
        {
            fs.ReadLine();
            fs.ReadLine();
            // int.Parse and Enum.Parse throw on a malformed line, so a bad file aborts reading
            // partway, with earlier fields already overwritten.
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void ReadPara2(StreamReader fs)
        {
            fs.ReadLine();
            nDays = int.Parse(fs.ReadLine());
            pen1.Color = String2Color(fs.ReadLine());
            Longterm = int.Parse(fs.ReadLine());
            Midterm = int.Parse(fs.ReadLine());
            Shortterm = int.Parse(fs.ReadLine());
            ktype = (KType)Enum.Parse(typeof(KType), fs.ReadLine());
        }

        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
            {
                return;
            }
            listData.Clear();
            // The raw series is replaced below by its percent changes, and only those feed the
            // window.
            List<double> list = GetTargetDataList();
            bool flag = true;
            if (flag)
            {
                List<double> list2 = new List<double>();
                // Index 0 has no previous value, so it gets 0.0 to keep the output the same length
                // as the input.
                list2.Add(0.0);
                for (int i = 1; i < list.Count; i++)
                {
                    // For example, 10 followed by 11 gives 11/10*100-100 = 10.0. A previous value
                    // of 0 yields Infinity or NaN through double division, not an exception.
                    list2.Add(list[i] / list[i - 1] * 100.0 - 100.0);
                }
                list = list2;
            }
            // list3 is the sliding window. Once it reaches nDays items, the oldest is removed
            // after each ratio.
            List<double> list3 = new List<double>();
            for (int j = 0; j < list.Count; j++)
            {
                list3.Add(list[j]);
                // With nDays=3, indexes 0 and 1 output 0.0. Index 2 uses changes 0..2, and index 3
                // uses 1..3. listData therefore stays one entry per bar.
                if (list3.Count == nDays)
                {
                    double num = Tool.CalE(list3);
                    double num2 = Math.Sqrt(Tool.CalD(list3));
                    // A window whose spread is zero gives Infinity or NaN here.
                    listData.Add(num / num2);
                    list3.RemoveAt(0);
                }
                else
                {
                    listData.Add(0.0);
                }
            }
        }

        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            DrawIndex(g0, start, end, map, listData, DrawType.line, pen1, font, GetName(), true, 1.0, -1.0, true);
        }

		public override DialogResult ShowParaMeterDialog()
		{
            // The dialog edits this instance directly through its indicator field.
            frmSharpRatioDialog frmSharpRatioDialog = new frmSharpRatioDialog();
			frmSharpRatioDialog.indicator = this;
			DialogResult result = frmSharpRatioDialog.ShowDialog();
			return result;
		}
    }
}
