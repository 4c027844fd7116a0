/*
 * Overlays two Bollinger band indicators on one stock, a yellow 30-bar set and an orange 100-bar
 * set, and marks the bars where those bands cross. CalculateALL fixes both periods and returns
 * early when there are no more than 100 closes. Otherwise it fills both band objects from the
 * shared stock and then calls FindPOI. ShowIndicators hands both band objects and the marked bars
 * to the container's master chart and forces one redraw.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using myStockLib;


namespace Basics                                            // 指令 namespace
{
    public class BB2 : ExpertObject
    {
        private int nDays1;
        private int nDays2;

        public override string GetTypeName()
        {
            return "馍忻" + "2";
        }

        public override string GetName()
        {
            return "馍忻" + "2" + "(" + bb30.nDays.ToString() + "," + bb100.nDays.ToString() + ")";
        }

        BollingerBands bb30 = new BollingerBands();
        BollingerBands bb100 = new BollingerBands();

        public BB2()
        {

        }

        public override void CalculateALL()
        {
            nDays1 = 30;
            nDays2 = 100;

            if (stock.dataClose.Count <= nDays2)
            {
                return;
            }

            bb30.nDays = nDays1;
            bb30.pen1.Color = Color.Yellow;
            bb30.pen2.Color = Color.Yellow;
            bb30.pen3.Color = Color.Yellow;
            bb30.stock = this.stock;
            bb30.CalculateALL();

            bb100.nDays = nDays2;
            bb100.pen1.Color = Color.Orange;
            bb100.pen2.Color = Color.Orange;
            bb100.pen3.Color = Color.Orange;
            bb100.stock = this.stock;
            bb100.CalculateALL();

            FindPOI();
        }

        /// <summary>
        /// Scans from bar 100 so both bands hold computed values at i and i-1. A bar is stored as
        /// +i when the 30-bar upper band rises above the 100-bar upper band from strictly below. It
        /// is stored as -i when the 30-bar lower band drops below the 100-bar lower band from
        /// strictly above.
        /// </summary>
        public override void FindPOI()
        {
            dataPOI.Clear();
            for (int i = nDays2; i < stock.dataClose.Count; i++)
            {
                if (bb30.listHigh[i] > bb100.listHigh[i] && bb30.listHigh[i - 1] < bb100.listHigh[i - 1])
                {
                    dataPOI.Add(i);
                }
                else if (bb30.listLow[i] < bb100.listLow[i] && bb30.listLow[i - 1] > bb100.listLow[i - 1])
                {
                    dataPOI.Add(-i);
                }
            }
        }

        public override void ShowIndicators(ChartContainer container)
        {
            container.master.listIndicatorobject.Add(bb30);
            container.master.listIndicatorobject.Add(bb100);

            container.master.fnd.dataPOI = dataPOI;

            container.master.ForceRedrawOnce = true;
            container.master.Draw();
        }
    }

}
