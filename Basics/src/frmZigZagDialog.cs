/*
 * Settings dialog for ZigZag with depth, deviation and backstep, one colour and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// ZigZag 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmZigZagDialog : IndicatorDialog
    {
        public ZigZag indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "ZigZag 指标属性";
            // ExtDepth, ExtDeviation and ExtBackstep are edited separately, with no check between
            // them.
            AddValue("深度：", () => indicator.ExtDepth, v => indicator.ExtDepth = v);
            AddValue("偏差：", () => indicator.ExtDeviation, v => indicator.ExtDeviation = v);
            AddValue("回溯：", () => indicator.ExtBackstep, v => indicator.ExtBackstep = v);
            AddPen("颜色：", indicator.pen1);
            AddKType(indicator);
            return indicator;
        }
    }
}
