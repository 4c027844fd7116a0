/*
 * Combines a ReverseArrangementTest and a FRAMA, both on 50 bars, and marks bars where the close
 * crosses the FRAMA line while the test value confirms the direction. CalculateALL configures and
 * computes both child indicators before FindPOI reads their listData; ShowIndicators then places
 * them on the chart with the points.
 */
using System;

using System.Drawing;


using System.Windows.Forms;

using myStockLib;





namespace Basics
{
    public class RatWithFrama : ExpertObject
    {

        private int ratDays;

        private int framaDays;

        public override string GetTypeName()
        {

            return "RatWithFrama";

        }

        /// <summary>
        /// Reports the children's nDays, which match the 50-bar settings only after CalculateALL
        /// has run.
        /// </summary>
        public override string GetName()
        {

            return "RatWithFrama " + nr.nDays.ToString() + " " + o1.nDays.ToString();

        }

        private ReverseArrangementTest nr = new ReverseArrangementTest();

        private FRAMA o1 = new FRAMA();


        public RatWithFrama()
        {



        }

        public override void CalculateALL()
        {
            ratDays = 50;

            framaDays = 50;



            // With 50 or fewer closes the children are not recalculated and dataPOI keeps its
            // previous contents.
            if (stock.dataClose.Count <= framaDays) { return; }



            nr.nDays = ratDays;

            nr.pen1 .Color = System.Drawing.Color.Yellow;

            nr.stock = stock;

            nr.CalculateALL();



            o1.nDays = framaDays;

            o1.pen1.Color = System.Drawing.Color.Orange;

            o1.stock = stock;

            o1.CalculateALL();

            FindPOI();

        }

        public override void FindPOI()
        {

            dataPOI.Clear();

            // Needs nr.listData to be at least as long as o1.listData. Example: test value 0.3,
            // close 10.2 over FRAMA 10.0 and previous close 9.8 under FRAMA 9.9 gives a buy at i;
            // the mirror case with a value below -0.2 gives -i.
            for (int i = framaDays; i < o1.listData.Count; i++)
            {

                if (

                    (nr.listData[i] > 0.2)

                    && (stock.dataClose[i] > o1.listData[i])

                    && (stock.dataClose[i - 1] < o1.listData[i - 1])

                  )
                {

                    dataPOI.Add(i);



                }

                else if (

                     (nr.listData[i] < -0.2)

                    && (stock.dataClose[i] < o1.listData[i])

                    && (stock.dataClose[i - 1] > o1.listData[i - 1])

                    )
                {

                    dataPOI.Add(-i);



                }





            }



        }

        public override void ShowIndicators(ChartContainer container)
        {
            //Frama 作为主指标

            container.master.listIndicatorobject.Add(o1);

            //RAT作为辅助指标

            AddSlaveChartIndicator(container, nr);

            //显示买卖点

            container.master.fnd.dataPOI = this.dataPOI;



            container.master.ForceRedrawOnce = true;

            container.master.Draw();

        }

    }

}
