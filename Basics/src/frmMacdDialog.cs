/*
 * Settings dialog for MACD with short, long and averaging day counts, two colours, the terms
 * settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// MACD 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmMacdDialog : IndicatorDialog
    {
        public MACD indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "MACD 指标属性";
            // Each day count is set on its own; this dialog does not require the short count to be
            // below the long one.
            AddValue("短期天数：", () => indicator.shortDays, v => indicator.shortDays = v);
            AddValue("长期天数：", () => indicator.longDays, v => indicator.longDays = v);
            AddValue("平均天数：", () => indicator.mDays, v => indicator.mDays = v);
            AddPen("颜色1：", indicator.pen1);
            AddPen("颜色2：", indicator.pen2);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
