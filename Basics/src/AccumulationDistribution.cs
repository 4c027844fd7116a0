/*
 * Builds an accumulation/distribution line from a stock's high, low, close and volume series and
 * draws it as one line. CalculateALL rebuilds listData from the current stock, and Draw only
 * renders whatever listData holds, so a calculation must run before drawing for the chart to be
 * current. SavePara writes four lines (type name, display name, colour, ktype). ReadPara reads the
 * same four in order. ReadPara2 reads a three-line layout with no leading type-name line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using myStockLib;

using System.IO;


namespace Basics
{
    public class AccumulationDistribution : IndicatorObject
    {
        public override string GetTypeName()
        {
            return "AD累積派發線";
        }

        public List<double> listData = new List<double>();
        public Pen pen1 = new Pen(Color.Green);
        public AccumulationDistribution()
        {
        }

        /// <summary>
        /// Copies the colour and ktype onto m. listData is not copied, so m must run CalculateALL
        /// itself.
        /// </summary>
        public void ClonePara(AccumulationDistribution m)
        {
            m.pen1.Color = pen1.Color;
            m.ktype = ktype;
        }

        public override string GetName()
        {
            string text = "AD累積派發線";
            return text;
        }
        public override void SavePara(StreamWriter fs)
        {
            fs.WriteLine(GetTypeName());
            fs.WriteLine(GetName());
            fs.WriteLine(Color2String(pen1.Color));
            fs.WriteLine(ktype.ToString());
        }

        public override void ReadPara(StreamReader fs)
        {
            // Skips the type-name and display-name lines written by SavePara, since both are fixed
            // strings here.
            fs.ReadLine();
            fs.ReadLine();
            pen1.Color = String2Color(fs.ReadLine());
            KType savedType;
            // A ktype line that does not parse leaves the current ktype unchanged instead of
            // throwing.
            if (Enum.TryParse(fs.ReadLine(), out savedType))
            {
                ktype = savedType;
            }
        }

        public override void ReadPara2(StreamReader fs)
        {
            // This layout has one skipped line before the colour, one fewer than ReadPara.
            fs.ReadLine();
            pen1.Color = String2Color(fs.ReadLine());
            KType savedType;
            if (Enum.TryParse(fs.ReadLine(), out savedType))
            {
                ktype = savedType;
            }
        }
        public override void CalculateALL()
        {
            if (stock == null || stock.dataClose.Count == 0)
            {
                return;
            }
            // Clearing first keeps listData[i] aligned with bar i across repeated calls.
            listData.Clear();
            List<double> dataHigh = stock.dataHigh;
            List<double> dataLow = stock.dataLow;
            List<double> dataOpen = stock.dataOpen;
            List<double> dataClose = stock.dataClose;
            List<double> dataVolume = stock.dataVolume;
            for (int i = 0; i < dataVolume.Count; i++)
            {
                double moneyFlowMultiplier;
                if (i >= 1)
                {
                    if (dataHigh[i] != dataLow[i])
                    {
                        // ((C-L)-(H-C))/(H-L) lies between -1 and 1. For example, H=12, L=10,
                        // C=11.5 gives (1.5-0.5)/2 = 0.5, so a volume of 1000 adds 500 to the
                        // running total.
                        moneyFlowMultiplier = (dataClose[i] - dataLow[i] - (dataHigh[i] - dataClose[i])) / (dataHigh[i] - dataLow[i]);
                        listData.Add(listData[i - 1] + moneyFlowMultiplier * dataVolume[i]);
                    }
                    else
                    {
                        // When high equals low, the multiplier would divide by zero, so the
                        // previous total is carried forward.
                        listData.Add(listData[i - 1]);
                    }
                }
                else
                {
                    // The first bar has no predecessor, so the running total is seeded with that
                    // bar's volume.
                    listData.Add(dataVolume[0]);
                }
            }
        }

        public override void Draw(Graphics g0, int start, int end, Rectangle map, Font font)
        {
            DrawIndex(g0, start, end, map, listData, DrawType.line, pen1, Pens.White, font, GetName(), true);
        }

        public override System.Windows.Forms.DialogResult ShowParaMeterDialog()
        {
            frmADDialog frmADDialog = new frmADDialog();
            frmADDialog.indicator = this;
            DialogResult result = frmADDialog.ShowDialog();
            return result;
        }
    }
}
