/*
 * Shows and edits the settings of a TRIX indicator object, which the caller puts in the public
 * indicator field before showing the form. On load, the form clears the indicator's change flag
 * and copies its two periods, two pen colors and bar type into the controls. OK parses the periods
 * and writes all five values back, setting the change flag when a period or color differs, then
 * closes with DialogResult.OK. Reset refills only the periods and colors with fixed values, and
 * Cancel closes without writing anything back.
 */
namespace Basics
{
    using myStockLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class frmTRIXDialog : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because Load, OK and the comparison in OK all
        /// read it without a null check.
        /// </summary>
        public TRIX indicator;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonReset;
        private TabControl tabControl;
        private TabPage tabPageParameters;
        private TextBox DaysTextBox;
        private Label labelColor1;
        private TabPage tabPageColors;
        private Label labelDays;
        private ColorComboBox pen1ColorComboBox;
        private TextBox maDaysTextBox;
        private Label labelMADays;
        private ColorComboBox pen2ColorComboBox;
        private Label labelColor2;
        private ComboBox kTypeComboBox;
        private Label labelKType;
        private IContainer components = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmTRIXDialog()
        {
            this.InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonOK_Click(object sender, EventArgs e)
        {
            int maDays, days;
            // If either box fails to parse as an integer, the dialog stays open and the indicator
            // is untouched. There is no range check, so zero or negative periods are accepted.
            if (!int.TryParse(this.maDaysTextBox.Text, out maDays) || !int.TryParse(this.DaysTextBox.Text, out days))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // The bar type is not part of this comparison, so changing only the type writes ktype
            // but leaves IsParaChanged false.
            bool flag = ((this.indicator.MAnDays == maDays) && (this.indicator.nDays == days)) && ((this.indicator.pen1.Color == this.pen1ColorComboBox.SelectedColor) && (this.indicator.pen2.Color == this.pen2ColorComboBox.SelectedColor));
            if (!flag)
            {
                this.indicator.IsParaChanged = true;
            }
            this.indicator.MAnDays = maDays;
            this.indicator.nDays = days;
            this.indicator.pen1.Color = this.pen1ColorComboBox.SelectedColor;
            this.indicator.pen2.Color = this.pen2ColorComboBox.SelectedColor;
            // The list index is cast straight to KType, so the item order in kTypeComboBox must
            // match the enum order, from the 1-minute bars at 0 to ticks at 10.
            this.indicator.ktype = (KType) this.kTypeComboBox.SelectedIndex;
            // Setting DialogResult on a modal form closes it and returns this value from
            // ShowDialog.
            base.DialogResult = DialogResult.OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmTRIXDialog_Load(object sender, EventArgs e)
        {
            // Cleared on every load, so the flag reflects only changes confirmed by OK during this
            // showing.
            this.indicator.IsParaChanged = false;
            this.maDaysTextBox.Text = this.indicator.MAnDays.ToString();
            this.DaysTextBox.Text = this.indicator.nDays.ToString();
            this.pen1ColorComboBox.SelectedColor = this.indicator.pen1.Color;
            this.pen2ColorComboBox.SelectedColor = this.indicator.pen2.Color;
            this.pen1ColorComboBox.Refresh();
            this.pen2ColorComboBox.Refresh();
            // This is the inverse of the cast in OK: the enum value is used directly as the list
            // index.
            this.kTypeComboBox.SelectedIndex = (int) this.indicator.ktype;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Changes only the controls; the indicator keeps its values until OK, and the bar type
            // selection is left as it is.
            this.maDaysTextBox.Text = "12";
            this.DaysTextBox.Text = "20";
            this.pen1ColorComboBox.SelectedColor = Color.White;
            this.pen2ColorComboBox.SelectedColor = Color.Orange;
            this.pen1ColorComboBox.Refresh();
            this.pen2ColorComboBox.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer colors and period texts set here are overwritten by Load once the form
        /// opens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTRIXDialog));
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.buttonReset = new Button();
            this.tabControl = new TabControl();
            this.tabPageParameters = new TabPage();
            this.maDaysTextBox = new TextBox();
            this.labelMADays = new Label();
            this.DaysTextBox = new TextBox();
            this.labelDays = new Label();
            this.tabPageColors = new TabPage();
            this.pen2ColorComboBox = new ColorComboBox();
            this.labelColor2 = new Label();
            this.pen1ColorComboBox = new ColorComboBox();
            this.labelColor1 = new Label();
            this.kTypeComboBox = new ComboBox();
            this.labelKType = new Label();
            this.tabControl.SuspendLayout();
            this.tabPageParameters.SuspendLayout();
            this.tabPageColors.SuspendLayout();
            base.SuspendLayout();
            this.buttonCancel.Location = new Point(0x112, 0xf5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonOK.Location = new Point(0x16d, 0xf5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonReset.Location = new Point(12, 0xf5);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new Size(0x4b, 0x17);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "恢复";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            this.tabControl.Controls.Add(this.tabPageParameters);
            this.tabControl.Controls.Add(this.tabPageColors);
            this.tabControl.Location = new Point(11, 3);
            this.tabControl.Name = "tabControl1";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(0x1ac, 0xec);
            this.tabControl.TabIndex = 2;
            this.tabPageParameters.Controls.Add(this.kTypeComboBox);
            this.tabPageParameters.Controls.Add(this.labelKType);
            this.tabPageParameters.Controls.Add(this.maDaysTextBox);
            this.tabPageParameters.Controls.Add(this.labelMADays);
            this.tabPageParameters.Controls.Add(this.DaysTextBox);
            this.tabPageParameters.Controls.Add(this.labelDays);
            this.tabPageParameters.Location = new Point(4, 0x15);
            this.tabPageParameters.Name = "tabPage1";
            this.tabPageParameters.Padding = new Padding(3);
            this.tabPageParameters.Size = new Size(420, 0xd3);
            this.tabPageParameters.TabIndex = 0;
            this.tabPageParameters.Text = "参数";
            this.tabPageParameters.UseVisualStyleBackColor = true;
            this.maDaysTextBox.Location = new Point(0x3f, 0x35);
            this.maDaysTextBox.Name = "textBoxday1";
            this.maDaysTextBox.Size = new Size(0x5b, 0x15);
            this.maDaysTextBox.TabIndex = 1;
            this.maDaysTextBox.Text = "12";
            this.labelMADays.AutoSize = true;
            this.labelMADays.Location = new Point(0x11, 0x38);
            this.labelMADays.Name = "labelday1";
            this.labelMADays.Size = new Size(0x23, 12);
            this.labelMADays.TabIndex = 0;
            this.labelMADays.Text = "周期：";
            this.DaysTextBox.Location = new Point(0x3f, 15);
            this.DaysTextBox.Name = "DaysTextBox";
            this.DaysTextBox.Size = new Size(0x5b, 0x15);
            this.DaysTextBox.TabIndex = 1;
            this.DaysTextBox.Text = "20";
            this.labelDays.AutoSize = true;
            this.labelDays.Location = new Point(0x11, 0x12);
            this.labelDays.Name = "labelDays";
            this.labelDays.Size = new Size(0x23, 12);
            this.labelDays.TabIndex = 0;
            this.labelDays.Text = "周期：";
            this.tabPageColors.Controls.Add(this.pen2ColorComboBox);
            this.tabPageColors.Controls.Add(this.labelColor2);
            this.tabPageColors.Controls.Add(this.pen1ColorComboBox);
            this.tabPageColors.Controls.Add(this.labelColor1);
            this.tabPageColors.Location = new Point(4, 0x15);
            this.tabPageColors.Name = "tabPage2";
            this.tabPageColors.Padding = new Padding(3);
            this.tabPageColors.Size = new Size(420, 0xd3);
            this.tabPageColors.TabIndex = 1;
            this.tabPageColors.Text = "颜色";
            this.tabPageColors.UseVisualStyleBackColor = true;
            this.pen2ColorComboBox.Extended = true;
            this.pen2ColorComboBox.Location = new Point(0x30, 0x2e);
            this.pen2ColorComboBox.Name = "colorComboBox3";
            this.pen2ColorComboBox.SelectedColor = Color.Cyan;
            this.pen2ColorComboBox.Size = new Size(0x57, 0x1a);
            this.pen2ColorComboBox.TabIndex = 2;
            this.labelColor2.AutoSize = true;
            this.labelColor2.Location = new Point(7, 0x35);
            this.labelColor2.Name = "label1";
            this.labelColor2.Size = new Size(0x23, 12);
            this.labelColor2.TabIndex = 1;
            this.labelColor2.Text = "周期：";
            this.pen1ColorComboBox.Extended = true;
            this.pen1ColorComboBox.Location = new Point(0x30, 14);
            this.pen1ColorComboBox.Name = "colorComboBox2";
            this.pen1ColorComboBox.SelectedColor = Color.Cyan;
            this.pen1ColorComboBox.Size = new Size(0x57, 0x1a);
            this.pen1ColorComboBox.TabIndex = 2;
            this.labelColor1.AutoSize = true;
            this.labelColor1.Location = new Point(7, 0x15);
            this.labelColor1.Name = "labelcolor1";
            this.labelColor1.Size = new Size(0x23, 12);
            this.labelColor1.TabIndex = 1;
            this.labelColor1.Text = "颜色：";
            this.kTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.kTypeComboBox.FormattingEnabled = true;
            this.kTypeComboBox.Items.AddRange(new object[] { "分钟线（period1）", "分钟线（period5）", "分钟线（period15）", "分钟线（period30）", "分钟线（period60）", "日线", "周线", "月线", "季度线", "年线", "分笔" });
            this.kTypeComboBox.Location = new Point(0x3f, 0xb9);
            this.kTypeComboBox.Name = "comboBoxKType";
            this.kTypeComboBox.Size = new Size(0x79, 20);
            this.kTypeComboBox.TabIndex = 4;
            this.labelKType.AutoSize = true;
            this.labelKType.Location = new Point(0x16, 0xbd);
            this.labelKType.Name = "label2";
            this.labelKType.Size = new Size(0x23, 12);
            this.labelKType.TabIndex = 3;
            this.labelKType.Text = "类型：";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1bd, 0x110);
            base.Controls.Add(this.tabControl);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonReset);
            base.Controls.Add(this.buttonCancel);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "frmTRIXDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "TRIX 指标属性";
            base.Load += new EventHandler(this.frmTRIXDialog_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageParameters.ResumeLayout(false);
            this.tabPageParameters.PerformLayout();
            this.tabPageColors.ResumeLayout(false);
            this.tabPageColors.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
