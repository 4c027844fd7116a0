/*
 * Settings dialog for Parabolic SAR with the step and the maximum, one colour and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// ParabolicSAR 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmParabolicSARDialog : IndicatorDialog
    {
        public ParabolicSAR indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "抛物线 SAR 指标属性";
            // Step and Maximum are edited separately; no check keeps Step at or below Maximum.
            AddValue("步长：", () => indicator.Step, v => indicator.Step = v);
            AddValue("极限值：", () => indicator.Maximum, v => indicator.Maximum = v);
            AddPen("颜色：", indicator.pen1);
            AddKType(indicator);
            return indicator;
        }
    }
}
