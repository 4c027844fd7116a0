/*
 * Settings dialog for Pivot Point with only the upper and lower line colours and the K-line type;
 * there is no numeric parameter.
 */
namespace Basics
{
    /// <summary>
    /// PivotPoint 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmPivotPointDialog : IndicatorDialog
    {
        public PivotPoint indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "PivotPoint 指标属性";
            AddPen("上轨颜色：", indicator.pen1);
            AddPen("下轨颜色：", indicator.pen2);
            AddKType(indicator);
            return indicator;
        }
    }
}
