using System.Drawing;

namespace myStockLib
{
    /// <summary>
    /// This class determines the chart theme, color expressions.
    /// </summary>
    public class StockColorSetting
    {
        /// <summary>
        /// Background color for chart
        /// </summary>
        public Color BackColor;

        /// <summary>
        /// Up Line Color: Up bar color
        /// </summary>
        public Color UpLineColor;
        
        /// <summary>
        /// Up Text Color: text color in chart for Up Stock
        /// </summary>
        public Color UpTextColor;

        /// <summary>
        /// Dn Line Color: Down bar color
        /// </summary>
        public Color DnLineColor;
        
        /// <summary>
        /// Dn Text Color: text color in chart for Down Stock
        /// </summary>
        public Color DnTextColor;

        /// <summary>
        /// St Line Color: Any Other Stocks than Up and Down Stock's color
        /// </summary>
        public Color StLineColor;

        /// <summary>
        /// Stock Text Color: text color in chart for Any Other Stocks than Up and Down Stock
        /// </summary>
        public Color StTextColor;

        /// <summary>
        /// Axis Line Color
        /// </summary>
        public Color AxisLineColor;

        /// <summary>
        /// Axis Text Color
        /// </summary>
        public Color AxisTextColor;

        /// <summary>
        /// Grid Line Color
        /// </summary>
        public Color GridLineColor;

        /// <summary>
        /// Grid Selected Line Color
        /// </summary>
        public Color GridSelectedLineColor;

        /// <summary>
        /// Grid Text Color
        /// </summary>
        public Color GridTextColor;

        /// <summary>
        /// Grid Highlight Text Color
        /// </summary>
        public Color GridHiTextColor;

        /// <summary>
        /// Grid Header Background Color
        /// </summary>
        public Color GridHeadBackColor;

        /// <summary>
        /// Grid Header Text Color
        /// </summary>
        public Color GridHeadTextColor;

        /// <summary>
        /// Grid Tab Background Color
        /// </summary>
        public Color GridTabBackColor;

        /// <summary>
        /// Grid Tab Text Color
        /// </summary>
        public Color GridTabTextColor;

        /// <summary>
        /// Grid Tab Highlight Background Color
        /// </summary>
        public Color GridTabHiBackColor;

        /// <summary>
        /// Grid Tab Highlight Text Color
        /// </summary>
        public Color GridTabHiTextColor;

        /// <summary>
        /// Indicator Line Color 1
        /// </summary>
        public Color IndicatorColor1;

        /// <summary>
        /// Indicator Line Color 2
        /// </summary>
        public Color IndicatorColor2;

        /// <summary>
        /// Indicator Line Color 3
        /// </summary>
        public Color IndicatorColor3;

        /// <summary>
        /// Indicator Line Color 4
        /// </summary>
        public Color IndicatorColor4;

        /// <summary>
        /// Indicator Line Color 5
        /// </summary>
        public Color IndicatorColor5;

        /// <summary>
        /// Indicator Line Color 6
        /// </summary>
        public Color IndicatorColor6;

        /// <summary>
        /// Graph Text Color
        /// </summary>
        public Color GraphTextColor;

        /// <summary>
        /// Volume Text Color
        /// </summary>
        public Color VolumeTextColor;
    }
}
