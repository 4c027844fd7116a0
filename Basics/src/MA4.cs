/*
 * Computes four moving averages of the current stock's closes (13, 26, 156 and 321 days) and
 * records the days where the 156-day average crosses the 321-day average. Crossings are stored in
 * dataPOI: an upward crossing as the positive day index, a downward one as the negated index.
 * CalculateALL only runs FindPOI. ShowIndicators hands the four averages and the crossing list to
 * the chart's master and redraws it, so FindPOI must have run first.
 */
namespace Basics
{
    public class MA4 : ExpertObject
    {
        public override string GetTypeName()
        {
            return "Στρατηγική MA4";
        }
        public override string GetName()
        {
            // Built from each average's current nDays, so after FindPOI it reads
            // "MA413-26-156-321".
            return "MA4" + this.movingAverage13.nDays + "-"
                + this.movingAverage26.nDays + "-"
                    + this.movingAverage156.nDays + "-"
                        + this.movingAverage321.nDays;
        }

        private MovingAverage movingAverage13 = new MovingAverage();
        private MovingAverage movingAverage26 = new MovingAverage();
        private MovingAverage movingAverage156 = new MovingAverage();
        private MovingAverage movingAverage321 = new MovingAverage();

        public  MA4()
        {

        }
        public override void CalculateALL()
        {
            this.FindPOI();
        }

        public override void FindPOI()
        {
            int MA13 = 13;
            int MA26 = 26;
            int MA156 = 156;
            int MA321 = 321;
            // Cleared before any early return, so a stock with too little data shows no stale
            // points from an earlier run.
            dataPOI.Clear();


            // Requires at least 157 closes, but the loop below starts at index 321, so a stock
            // with 157 to 321 closes still yields no points.
            if (!(stock.dataClose.Count > MA156))
            {
                return;
            }

            movingAverage13.nDays = MA13;
            movingAverage13.stock = stock;
            movingAverage13.CalculateALL();
            movingAverage13.pen1.Color = System.Drawing.Color.Yellow;


            movingAverage26.nDays = MA26;
            movingAverage26.stock = stock;
            movingAverage26.CalculateALL();
            movingAverage26.pen1.Color = System.Drawing.Color.Orange;


            movingAverage156.nDays = MA156;
            movingAverage156.stock = stock;
            movingAverage156.CalculateALL();
            movingAverage156.pen1.Color = System.Drawing.Color.LightSkyBlue;


            movingAverage321.nDays = MA321;
            movingAverage321.stock = stock;
            movingAverage321.CalculateALL();
            movingAverage321.pen1.Color = System.Drawing.Color.DeepSkyBlue;

            int ThePointOfStartUpFirstAppearence = 0;
            int ThePointOfP = 0;
            int ThePointOfKept = 0;
            int ThePointOfV = 0;
            int ThePointOfK = 0;
            int ThePointOfL = 0;

            // Starting at 321 keeps i - 1 at 320 or more, within the range where the 321-day
            // average exists. If both averages are equal on days i - 1 and i, the first test
            // matches and the day counts as an upward crossing.
            for (int i = MA321; i < stock.dataClose.Count; i++)
            {
                //If the 156-day average reaches and then crosses atop the 321-day average
                if (
                    movingAverage156.listData[i] >= movingAverage321.listData[i] &&
                    movingAverage156.listData[i - 1] <= movingAverage321.listData[i - 1])
                {
                    ThePointOfKept = i;
                    // Index 0 is never stored because i is at least 321, so the sign always shows
                    // the direction unambiguously.
                    dataPOI.Add(i);
                }
                else
                {
                    //If the 156-day average reaches and then crosses underneath the 321-day average
                    if (
                        movingAverage156.listData[i] <= movingAverage321.listData[i] &&
                        movingAverage156.listData[i - 1] >= movingAverage321.listData[i - 1])
                    {
                        ThePointOfL = i;
                        dataPOI.Add(-i);
                    }
                }
            }
        }

        public override void ShowIndicators(ChartContainer container)
        {
            container.master.listIndicatorobject.Add(this.movingAverage13);
            container.master.listIndicatorobject.Add(this.movingAverage26);
            container.master.listIndicatorobject.Add(this.movingAverage156);
            container.master.listIndicatorobject.Add(this.movingAverage321);
            // Points are passed before the forced redraw so that Draw uses this run's crossings.
            container.master.fnd.dataPOI = dataPOI;
            container.master.ForceRedrawOnce = true;
            container.master.Draw();
        }
    }
}
