/*
 * Settings dialog for Volume with five numeric values, one colour and the K-line type.
 */
namespace Basics
{
    /// <summary>
    /// Volume 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmVolumeDialog : IndicatorDialog
    {
        public Volume indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "成交量指标属性";
            AddValue("价格比例：", () => indicator.PricePercent, v => indicator.PricePercent = v);
            AddValue("成交量比例：", () => indicator.VolumePercent, v => indicator.VolumePercent = v);
            // Here nDays is labelled as the volume index, not as a period as in the other dialogs;
            // MAnDays and sumDays are separate fields.
            AddValue("成交量指数：", () => indicator.nDays, v => indicator.nDays = v);
            AddValue("平均天数：", () => indicator.MAnDays, v => indicator.MAnDays = v);
            AddValue("累计天数：", () => indicator.sumDays, v => indicator.sumDays = v);
            AddPen("颜色：", indicator.pen1);
            AddKType(indicator);
            return indicator;
        }
    }
}
