/*
 * Settings dialog for Bollinger Bands with a period, the band-width multiple d, one colour for
 * each of the three bands, the terms settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// BollingerBands 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmBollingerBandsDialog : IndicatorDialog
    {
        public BollingerBands indicator;

        /// <summary>
        /// Bind reads all three pens before it returns, so indicator must be non-null when it runs.
        /// </summary>
        protected override IndicatorObject Bind()
        {
            this.Text = "布林线指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddValue("宽度倍数：", () => indicator.d, v => indicator.d = v);
            AddPen("上轨颜色：", indicator.pen1);
            AddPen("中轨颜色：", indicator.pen2);
            AddPen("下轨颜色：", indicator.pen3);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
