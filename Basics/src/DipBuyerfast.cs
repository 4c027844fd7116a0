/*
 * Builds a per-bar threshold line from the Tool.EMA series of closes and the GetMACD series, then
 * marks entry and exit bars in dataPOI, which ShowIndicators passes to the chart. CalculateALL
 * fills extdata and then calls FindPOI, because FindPOI reads extdata and would otherwise see
 * stale or empty values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using myStockLib;

namespace Basics
{
    public class DipBuyerfast : ExpertObject
    {
        public override string GetTypeName()
        {
            string type = "DipBuyerfast";
            return type;
        }
        public override string GetName()
        {
            string s = "DipBuyerfast 专家";
            return s;
        }

        public double profit = 5.0;
        public double days = 2.0;
        /// <summary>
        /// Holds one threshold per bar; bars 0 to 9 keep the zero fill.
        /// </summary>
        private List<double> extdata = new List<double>();

        public DipBuyerfast()
        {
        }

        public override void CalculateALL()
        {
            Double[] k = new Double[5] { 0.88, 0.88, 0.93, 0.98, 1.03 };
            List<Double> Ave = Tool.EMA(3, stock.dataClose);
            List<Double> Macd = GetMACD(9, 12, 9, stock.dataClose);

            // The list is zero-filled first so that extdata[i] can be assigned by index in the
            // loop below.
            extdata = new List<Double>(BarsCount());
            for (int i = 0; i < BarsCount(); i++)
            {
                extdata.Add(0);
            }
            // Starting at bar 10 keeps every lookback, down to i - 3, inside the series.
            for (int i = 10; i < BarsCount(); i++)
            {
                // w counts four weakness signs, so it ranges from 0 to 4 and always indexes k
                // within bounds.
                int w = 0;
                if (close(i - 1) < open(i - 1)) w = w + 1;
                if (close(i) < open(i)) w = w + 1;
                if (close(i) < close(i - 1)) w = w + 1;
                if (close(i - 1) < close(i - 3)) w = w + 1;

                Double bar1 = Ave[i] * k[w];
                Double bar3 = Ave[i] * 0.83;
                // Macd is clamped to [-0.5, 0.5] and shifted to a weight in [0, 1], which moves
                // the result from bar3 up to halfway to bar1. For example, Ave 10 and w 2 give
                // bar1 9.3 and bar3 8.3. Macd 0.1 gives weight 0.6, so the result is 0.5 * 0.6 +
                // 8.3 = 8.6.
                extdata[i] = (bar1 - bar3) / 2 * (max(min(Macd[i], 0.5), -0.5) + 0.5) + bar3;
            }

            this.FindPOI();
        }


        /// <summary>
        /// Entries are stored as positive bar indices and exits as negated ones, and the two
        /// alternate. An entry needs the close three bars back above the previous close and the
        /// current close above extdata.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            for (int i = 10; i < BarsCount(); i++)
            {
                double bar0 = extdata[i];
                if (close(i - 1) < close(i - 3) && bar0 < close(i))
                {
                    if (dataPOI.Count == 0)
                    {
                        dataPOI.Add(i);
                    }
                    else if (dataPOI[dataPOI.Count - 1] < 0)
                    {
                        dataPOI.Add(i);
                    }
                }
                else
                {
                    // After an entry at bar 20, failing bars 21 and 22 add nothing, and bar 23
                    // adds -23. When the last item is an exit, i minus a negative value always
                    // passes this check, and the inner test then blocks a second exit.
                    if (dataPOI.Count > 0 && i - dataPOI[dataPOI.Count - 1] > 2)
                    {
                        if (dataPOI.Count == 0)
                        {
                            dataPOI.Add(-i);
                        }
                        else if (dataPOI[dataPOI.Count - 1] > 0)
                        {
                            dataPOI.Add(-i);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Hands dataPOI to the chart and forces a single full redraw.
        /// </summary>
        public override void ShowIndicators(ChartContainer container)
        {
            container.master.fnd.dataPOI = dataPOI;
            container.master.ForceRedrawOnce = true;
            container.master.Draw();
        }
    }
}
