/*
 * Settings dialog for FRAMA with a period, one colour, the terms settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// FRAMA 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmFRAMADialog : IndicatorDialog
    {
        public FRAMA indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "FRAMA 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddPen("颜色：", indicator.pen1);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
