/*
 * Settings dialog for Aroon with a period, two line colours and the terms settings. Unlike most
 * dialogs here, it adds no K-line type control.
 */
namespace Basics
{
    /// <summary>
    /// ARoon 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmARoonDialog : IndicatorDialog
    {
        public ARoon indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "Aroon 指标属性";
            AddValue("周期：", () => indicator.nDays, v => indicator.nDays = v);
            AddPen("颜色1：", indicator.pen1);
            AddPen("颜色2：", indicator.pen2);
            AddTerms(indicator);
            return indicator;
        }
    }
}
