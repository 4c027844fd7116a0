using System.Drawing;

namespace myStockLib
{
    /// <summary>
    /// This class holds the pens used for chart lines
    /// </summary>
    public class StockPenSetting
    {
        /// <summary>
        /// Pen for Up Bars
        /// </summary>
        public Pen UpLinePen;

        /// <summary>
        /// Pen for Down Bars
        /// </summary>
        public Pen DnLinePen;

        /// <summary>
        /// Pen for other Bars
        /// </summary>
        public Pen StLinePen;

        /// <summary>
        /// Pen for Axis
        /// </summary>
        public Pen AxisLinePen;

        /// <summary>
        /// Pen for Grid Lines
        /// </summary>
        public Pen GridLinePen;

        /// <summary>
        /// Pen for selected Grid Lines
        /// </summary>
        public Pen GridSelectedLinePen;

        /// <summary>
        /// Pen for Indicator Line 1
        /// </summary>
        public Pen IndicatorPen1;

        /// <summary>
        /// Pen for Indicator Line 2
        /// </summary>
        public Pen IndicatorPen2;

        /// <summary>
        /// Pen for Indicator Line 3
        /// </summary>
        public Pen IndicatorPen3;

        /// <summary>
        /// Pen for Indicator Line 4
        /// </summary>
        public Pen IndicatorPen4;

        /// <summary>
        /// Pen for Indicator Line 5
        /// </summary>
        public Pen IndicatorPen5;

        /// <summary>
        /// Pen for Indicator Line 6
        /// </summary>
        public Pen IndicatorPen6;
    }
}
