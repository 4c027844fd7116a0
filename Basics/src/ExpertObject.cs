/*
 * Base for experts. ShowIndicators does nothing unless overridden, and AddSlaveChartIndicator
 * attaches the indicator to the container as an 80-high SlaveChart.
 */
using System.Windows.Forms;

using myStockLib;


namespace Basics
{
    public class ExpertObject : TraderObject
    {
        public virtual void ShowIndicators(ChartContainer container)
        {
        }

        public void AddSlaveChartIndicator(ChartContainer container, IndicatorObject indicator)
        {
            SlaveChart s = new SlaveChart(container, indicator.stock);
            s.mapcontainer = container;
            s.Height = 80;
            s.Indicatorobject = indicator;
            container.AddSlave(s);

        }

    }
}
