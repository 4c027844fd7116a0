/*
 * Settings dialog for Mass Index with the first and second EMA periods, the summing period, one
 * colour and the K-line type. It has no terms settings.
 */
namespace Basics
{
    /// <summary>
    /// MassIndex 的参数对话框，编辑 ClonePara 复制的字段。
    /// </summary>
    public class frmMassIndexDialog : IndicatorDialog
    {
        public MassIndex indicator;

        protected override IndicatorObject Bind()
        {
            this.Text = "MassIndex 指标属性";
            AddValue("EMA 天数：", () => indicator.EMAPeriod, v => indicator.EMAPeriod = v);
            AddValue("第二 EMA 天数：", () => indicator.SecondPeriod, v => indicator.SecondPeriod = v);
            AddValue("累计天数：", () => indicator.SumPeriod, v => indicator.SumPeriod = v);
            AddPen("颜色：", indicator.pen1);
            AddKType(indicator);
            return indicator;
        }
    }
}
