using System.Drawing;

namespace myStockLib
{
    /// <summary>
    /// Fonts For Each Sections on the Chart.
    /// </summary>
    public class StockFontSetting
    {
        /// <summary>
        /// Default Font
        /// </summary>
        public Font DefaultFont;

        /// <summary>
        /// Grid Font: Font for Grid Section
        /// </summary>
        public Font GridFont;

        /// <summary>
        /// Graph Font: Font for Graph Section
        /// </summary>
        public Font GraphFont;

        /// <summary>
        /// Info Font: Font for Info Section
        /// </summary>
        public Font InfoFont;
    }
}
