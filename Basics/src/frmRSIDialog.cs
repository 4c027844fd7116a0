/*
 * Settings dialog for RSI with a period, buy and sell threshold values, one colour, the terms
 * settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// RSI 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmRSIDialog : IndicatorDialog
    {
        public RSI indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "RSI 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddValue("买入值：", () => indicator.buyvalue, v => indicator.buyvalue = v);
            AddValue("卖出值：", () => indicator.sellvalue, v => indicator.sellvalue = v);
            AddPen("颜色：", indicator.pen1);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
