/*
 * Base form for indicator parameter dialogs built from rows of label and control. Each Add method
 * appends one row and three closures to parallel lists: one copies the indicator's value into the
 * control, one tells whether the control differs, and one writes the value back. The Load handler
 * calls Bind, sizes the form below the last row, then runs the reads. The OK handler runs the
 * change checks and then every write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using myStockLib;

namespace Basics
{
    /// <summary>
    /// 指标参数对话框的共同部分：子类在 Bind 里逐行加入数值框、颜色框和周期框，每行记下怎样读入、比较和写回。
    /// Load 时读入并清除 IsParaChanged；确定时先解析全部输入（格式不对就抛出，什么都不写），有不同才置
    /// IsParaChanged，再写回指标，返回 OK。取消不写。
    /// </summary>
    public abstract class IndicatorDialog : Form
    {
        private readonly List<Action> reads = new List<Action>();
        private readonly List<Func<bool>> changes = new List<Func<bool>>();
        private readonly List<Action> writes = new List<Action>();
        private IndicatorObject target;
        /// <summary>
        /// Y position of the next row; AddRow advances it by 28 and Load places the buttons under
        /// it.
        /// </summary>
        private int rowTop = 15;
        protected Button buttonOK = new Button();
        protected Button buttonCancel = new Button();

        protected IndicatorDialog()
        {
            base.AutoScaleMode = AutoScaleMode.Font;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += delegate { this.DialogResult = DialogResult.Cancel; };
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Load += new EventHandler(this.IndicatorDialog_Load);
        }

        /// <summary>
        /// 加入各行并返回所编辑的指标。
        /// </summary>
        protected abstract IndicatorObject Bind();

        private void IndicatorDialog_Load(object sender, EventArgs e)
        {
            // Bind runs on every Load, so the rows exist before the layout below reads rowTop.
            this.target = Bind();
            this.buttonCancel.SetBounds(120, rowTop + 10, 75, 23);
            this.buttonOK.SetBounds(205, rowTop + 10, 75, 23);
            base.ClientSize = new Size(295, rowTop + 45);
            // Cleared before the reads, so the flag reflects only what the OK of this dialog
            // decides.
            this.target.IsParaChanged = false;
            reads.ForEach(r => r());
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Exists stops at the first row that differs, so later rows are not compared.
            bool changed = changes.Exists(c => c());
            if (changed)
            {
                this.target.IsParaChanged = true;
            }
            // Writes run for every row whether or not anything differed.
            writes.ForEach(w => w());
            base.DialogResult = DialogResult.OK;
        }

        private void AddRow(string caption, Control control)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = caption;
            label.Location = new Point(17, rowTop + 4);
            control.Location = new Point(110, rowTop);
            control.Width = 121;
            base.Controls.Add(label);
            base.Controls.Add(control);
            rowTop += 28;
        }

        protected void AddValue<T>(string caption, Func<T> get, Action<T> set)
        {
            TextBox box = new TextBox();
            AddRow(caption, box);
            // Convert.ChangeType parses the text into T and throws on text it cannot convert.
            // Comparing the parsed value with Equals means text 60 against a stored 60 counts as
            // unchanged.
            Func<T> parse = () => (T)Convert.ChangeType(box.Text, typeof(T));
            reads.Add(() => box.Text = get().ToString());
            changes.Add(() => !parse().Equals(get()));
            writes.Add(() => set(parse()));
        }

        protected void AddPen(string caption, Pen pen)
        {
            ColorComboBox box = new ColorComboBox();
            // Lists every opaque named color. The box replaces an item of equal ARGB with the
            // pen's own Color, so the != check sees no change unless the user picks another color.
            box.Extended = true;
            AddRow(caption, box);
            reads.Add(() => box.SelectedColor = pen.Color);
            changes.Add(() => pen.Color != box.SelectedColor);
            writes.Add(() => pen.Color = box.SelectedColor);
        }

        protected void AddTerms(IndicatorObject ind)
        {
            AddValue("长期：", () => ind.Longterm, v => ind.Longterm = v);
            AddValue("中期：", () => ind.Midterm, v => ind.Midterm = v);
            AddValue("短期：", () => ind.Shortterm, v => ind.Shortterm = v);
        }

        /// <summary>
        /// 列表项按 KType 的顺序排列，选中的序号直接转成 KType。
        /// </summary>
        protected void AddKType(IndicatorObject ind)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Items.AddRange(new object[] { "1分钟", "5分钟", "15分钟", "30分钟", "60分钟", "日线", "周线", "月线", "季线", "年线", "分笔" });
            AddRow("类型：", box);
            reads.Add(() => box.SelectedIndex = (int)ind.ktype);
            changes.Add(() => (int)ind.ktype != box.SelectedIndex);
            writes.Add(() => ind.ktype = (KType)box.SelectedIndex);
        }
    }
}
