using System.Drawing;

namespace myStockLib
{
    /// <summary>
    /// Class for Brushes For Each Bar Colors
    /// </summary>
    public class StockBrushSetting
    {
        /// <summary>
        /// Background Brush
        /// </summary>
        public Brush BackBrush;

        /// <summary>
        /// Up Bar Brush
        /// </summary>
        public Brush UpLineBrush;

        /// <summary>
        /// Down Bar Brush
        /// </summary>
        public Brush DnLineBrush;

        /// <summary>
        /// Other Bars Than Up and Down Bar
        /// </summary>
        public Brush StLineBrush;
    }
}
