/*
 * Settings dialog for KDJ with a period, buy and sell threshold values, one colour each for K, D
 * and J, the terms settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// KDJ 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmKDJDialog : IndicatorDialog
    {
        public KDJ indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "KDJ 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            // The buy and sell values are edited on their own; nothing here checks how they
            // relate.
            AddValue("买入值：", () => indicator.buyvalue, v => indicator.buyvalue = v);
            AddValue("卖出值：", () => indicator.sellvalue, v => indicator.sellvalue = v);
            AddPen("K 颜色：", indicator.pen1);
            AddPen("D 颜色：", indicator.pen2);
            AddPen("J 颜色：", indicator.pen3);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
