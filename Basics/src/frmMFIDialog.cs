/*
 * Settings dialog for MFI with a period, one colour, the terms settings and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// MFI 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmMFIDialog : IndicatorDialog
    {
        public MFI indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "MFI 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddPen("颜色：", indicator.pen1);
            AddTerms(indicator);
            AddKType(indicator);
            return indicator;
        }
    }
}
