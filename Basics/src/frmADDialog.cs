/*
 * Settings dialog for AccumulationDistribution that offers only the line colour and the K-line
 * type; there is no numeric parameter.
 */
namespace Basics
{
    /// <summary>
    /// AccumulationDistribution 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmADDialog : IndicatorDialog
    {
        public AccumulationDistribution indicator;

        /// <summary>
        /// Bind reads indicator.pen1 at once, so indicator must be assigned first.
        /// </summary>
        protected override IndicatorObject Bind()
        {
            this.Text = "AD 指标属性";
            AddPen("颜色：", indicator.pen1);
            AddKType(indicator);
            return indicator;
        }
    }
}
