/*
 * Settings dialog for BullsBears with a period, separate bull and bear colours, the terms settings
 * and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// BullsBears 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmBullsBearsDialog : IndicatorDialog
    {
        public BullsBears indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "BullsBears 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddPen("多方颜色：", indicator.pen1);
            AddPen("空方颜色：", indicator.pen2);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
