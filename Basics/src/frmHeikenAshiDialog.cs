/*
 * Settings dialog for Heiken Ashi with only colours, a border pen and a fill pen for both up and
 * down candles, plus the K-line type. It has no numeric parameter.
 */
namespace Basics
{
    /// <summary>
    /// HeikenAshi 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmHeikenAshiDialog : IndicatorDialog
    {
        public HeikenAshi indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "HeikenAshi 指标属性";
            AddPen("阳线边框：", indicator.pen1);
            AddPen("阴线边框：", indicator.pen2);
            AddPen("阳线填充：", indicator.pen3);
            AddPen("阴线填充：", indicator.pen4);
            AddKType(indicator);
            return indicator;
        }
    }
}
