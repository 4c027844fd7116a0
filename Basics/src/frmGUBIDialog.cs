/*
 * Settings dialog for GUBI with six fast and six slow periods and the K-line type. It has no terms
 * settings.
 */
namespace Basics
{
    /// <summary>
    /// GUBI 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmGUBIDialog : IndicatorDialog
    {
        public GUBI indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "GUBI 指标属性";
            // Each period is its own field with its own getter and setter, so adding a seventh
            // line means adding a field here too. All fast lines share pen1 and all slow lines
            // share pen2, so colours are set per group, not per line.
            AddValue("快线1：", () => indicator.ndayFast1, v => indicator.ndayFast1 = v);
            AddValue("快线2：", () => indicator.ndayFast2, v => indicator.ndayFast2 = v);
            AddValue("快线3：", () => indicator.ndayFast3, v => indicator.ndayFast3 = v);
            AddValue("快线4：", () => indicator.ndayFast4, v => indicator.ndayFast4 = v);
            AddValue("快线5：", () => indicator.ndayFast5, v => indicator.ndayFast5 = v);
            AddValue("快线6：", () => indicator.ndayFast6, v => indicator.ndayFast6 = v);
            AddValue("慢线1：", () => indicator.ndaySlow1, v => indicator.ndaySlow1 = v);
            AddValue("慢线2：", () => indicator.ndaySlow2, v => indicator.ndaySlow2 = v);
            AddValue("慢线3：", () => indicator.ndaySlow3, v => indicator.ndaySlow3 = v);
            AddValue("慢线4：", () => indicator.ndaySlow4, v => indicator.ndaySlow4 = v);
            AddValue("慢线5：", () => indicator.ndaySlow5, v => indicator.ndaySlow5 = v);
            AddValue("慢线6：", () => indicator.ndaySlow6, v => indicator.ndaySlow6 = v);
            AddPen("快线颜色：", indicator.pen1);
            AddPen("慢线颜色：", indicator.pen2);
            AddKType(indicator);
            return indicator;
        }
    }
}
