/*
 * Settings dialog for the reverse arrangement test with a period, buy and sell values, one colour,
 * the terms settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// ReverseArrangementTest 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmReverseArrangementTestDialog : IndicatorDialog
    {
        public ReverseArrangementTest indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "逆序检验指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            // The fields are buyValue and sellValue with a capital V, unlike buyvalue and
            // sellvalue in KDJ and RSI.
            AddValue("买入值：", () => indicator.buyValue, v => indicator.buyValue = v);
            AddValue("卖出值：", () => indicator.sellValue, v => indicator.sellValue = v);
            AddPen("颜色：", indicator.pen1);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
