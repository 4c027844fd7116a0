/*
 * Edits the ADX object in the public indicator field in place. Load copies its day count, pen
 * colours, terms and K-line type into the controls, and OK parses them back onto the same object.
 * The caller must set indicator before the form loads, since Load reads it without a null check.
 * IsParaChanged is cleared on load and set on OK only when Days or a colour changed.
 */
namespace Basics
{
    using myStockLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmADXDialog : Form
    {
        private Button buttonReset;
        private Button buttonOK;
        /// <summary>
        /// Cancel leaves this object untouched, and IsParaChanged stays false because Load already
        /// cleared it.
        /// </summary>
        public ADX indicator;
        private Button buttonCancel;
        private TextBox textBox6;
        private Label label6;
        private TextBox textBox7;
        private Label label7;
        private TextBox textBox8;
        private Label label15;
        private TextBox textBox5;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Label label18;
        private ColorComboBox colorComboBox1;
        private ColorComboBox colorComboBox3;
        private ColorComboBox colorComboBox2;
        private ComboBox comboBox10;
        private IContainer components = null;

        public frmADXDialog()
        {
            this.InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the pen colours and nDays are compared, as the terms and interval don't enter
            // the calculation. Text in the Days or term boxes that is not a valid number keeps the
            // dialog open, before anything is written.
            ushort days;
            int longterm, midterm, shortterm;
            // Days must fit a ushort, so "-3" or "70000" are rejected here, while the terms accept
            // any int.
            if (!ushort.TryParse(this.textBox5.Text, out days) || !int.TryParse(this.textBox6.Text, out longterm)
                || !int.TryParse(this.textBox7.Text, out midterm) || !int.TryParse(this.textBox8.Text, out shortterm))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // Example: nDays is 14 and the user types 20, so flag is false and IsParaChanged
            // becomes true; changing only Longterm from 1 to 5 leaves it false.
            bool flag = (((this.indicator.pen1.Color == this.colorComboBox1.SelectedColor) && (this.indicator.pen2.Color == this.colorComboBox2.SelectedColor)) && (this.indicator.pen3.Color == this.colorComboBox3.SelectedColor)) && (this.indicator.nDays == days);
            if (!flag)
            {
                this.indicator.IsParaChanged = true;
            }
            // Fields are written in this order, after all values have been parsed.
            this.indicator.nDays = days;
            this.indicator.pen1.Color = this.colorComboBox1.SelectedColor;
            this.indicator.pen2.Color = this.colorComboBox2.SelectedColor;
            this.indicator.pen3.Color = this.colorComboBox3.SelectedColor;
            this.indicator.Longterm = longterm;
            this.indicator.Midterm = midterm;
            this.indicator.Shortterm = shortterm;
            // The selected position is cast straight to KType, so the order of comboBox10's items
            // must match the KType values.
            this.indicator.ktype = (KType) this.comboBox10.SelectedIndex;
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void ADXDialog_Load(object sender, EventArgs e)
        {
            this.indicator.IsParaChanged = false;
            this.textBox5.Text = this.indicator.nDays.ToString();
            this.colorComboBox1.SelectedColor = this.indicator.pen1.Color;
            this.colorComboBox2.SelectedColor = this.indicator.pen2.Color;
            this.colorComboBox3.SelectedColor = this.indicator.pen3.Color;
            this.colorComboBox1.Refresh();
            this.colorComboBox2.Refresh();
            this.colorComboBox3.Refresh();
            this.textBox6.Text = this.indicator.Longterm.ToString();
            this.textBox7.Text = this.indicator.Midterm.ToString();
            this.textBox8.Text = this.indicator.Shortterm.ToString();
            // Setting SelectedIndex throws if ktype's value falls outside the item list.
            this.comboBox10.SelectedIndex = (int) this.indicator.ktype;
        }

        /// <summary>
        /// Restores only Days and the three colours; the terms and type keep their text, and
        /// nothing reaches the indicator until OK.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            this.textBox5.Text = "14";
            this.colorComboBox1.SelectedColor = Color.Purple;
            this.colorComboBox2.SelectedColor = Color.Yellow;
            this.colorComboBox3.SelectedColor = Color.Blue;
            this.colorComboBox1.Refresh();
            this.colorComboBox2.Refresh();
            this.colorComboBox3.Refresh();
        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, not from the finaliser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && (this.components != null);
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// By position, colorComboBox1 sits beside SHORT, colorComboBox2 beside LONG and
        /// colorComboBox3 beside MID. The Cyan colours and "1" texts set here are overwritten by
        /// the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmADXDialog));
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.buttonReset = new Button();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.textBox6 = new TextBox();
            this.label6 = new Label();
            this.textBox7 = new TextBox();
            this.label7 = new Label();
            this.textBox8 = new TextBox();
            this.label15 = new Label();
            this.textBox5 = new TextBox();
            this.label5 = new Label();
            this.tabPage2 = new TabPage();
            this.colorComboBox3 = new ColorComboBox();
            this.colorComboBox2 = new ColorComboBox();
            this.colorComboBox1 = new ColorComboBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.comboBox10 = new ComboBox();
            this.label18 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            base.SuspendLayout();
            this.buttonCancel.Location = new System.Drawing.Point(0x112, 0xf5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            this.buttonOK.Location = new System.Drawing.Point(0x16d, 0xf5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonReset.Location = new System.Drawing.Point(12, 0xf5);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(0x4b, 0x17);
            this.buttonReset.TabIndex = 1;
            this.buttonReset.Text = "重置";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new EventHandler(this.buttonReset_Click);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(0x1ac, 0xec);
            this.tabControl1.TabIndex = 2;
            this.tabPage1.Controls.Add(this.comboBox10);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.textBox6);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.textBox7);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.textBox8);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.textBox5);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Location = new System.Drawing.Point(4, 0x15);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 0xd3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "参数设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.textBox6.Location = new System.Drawing.Point(60, 0x77);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(0x5b, 0x15);
            this.textBox6.TabIndex = 1;
            this.textBox6.Text = "1";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(13, 0x7a);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x23, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "LONG:";
            this.textBox7.Location = new System.Drawing.Point(60, 0x5c);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new System.Drawing.Size(0x5b, 0x15);
            this.textBox7.TabIndex = 1;
            this.textBox7.Text = "1";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 0x5f);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x23, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "MID:";
            this.textBox8.Location = new System.Drawing.Point(60, 0x41);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(0x5b, 0x15);
            this.textBox8.TabIndex = 1;
            this.textBox8.Text = "1";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 0x44);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(0x23, 12);
            this.label15.TabIndex = 0;
            this.label15.Text = "SHORT:";
            this.textBox5.Location = new System.Drawing.Point(60, 15);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(0x5b, 0x15);
            this.textBox5.TabIndex = 1;
            this.textBox5.Text = "14";
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 0x12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x23, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "Days:";
            this.tabPage2.Controls.Add(this.colorComboBox3);
            this.tabPage2.Controls.Add(this.colorComboBox2);
            this.tabPage2.Controls.Add(this.colorComboBox1);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Location = new System.Drawing.Point(4, 0x15);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 0xd3);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "线条设置";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.colorComboBox3.Extended = true;
            this.colorComboBox3.Location = new System.Drawing.Point(72, 0x60);
            this.colorComboBox3.Name = "colorComboBox3";
            this.colorComboBox3.SelectedColor = Color.Cyan;
            this.colorComboBox3.Size = new System.Drawing.Size(0x57, 0x1a);
            this.colorComboBox3.TabIndex = 2;
            this.colorComboBox2.Extended = true;
            this.colorComboBox2.Location = new System.Drawing.Point(72, 0x40);
            this.colorComboBox2.Name = "colorComboBox2";
            this.colorComboBox2.SelectedColor = Color.Cyan;
            this.colorComboBox2.Size = new System.Drawing.Size(0x57, 0x1a);
            this.colorComboBox2.TabIndex = 2;
            this.colorComboBox1.Extended = true;
            this.colorComboBox1.Location = new System.Drawing.Point(72, 0x20);
            this.colorComboBox1.Name = "colorComboBox1";
            this.colorComboBox1.SelectedColor = Color.Cyan;
            this.colorComboBox1.Size = new System.Drawing.Size(0x57, 0x1a);
            this.colorComboBox1.TabIndex = 2;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0x25, 0x65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x1d, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "MID";
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x25, 0x44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x1d, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "LONG";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x25, 0x25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x1d, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "SHORT";
            this.comboBox10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox10.FormattingEnabled = true;
            this.comboBox10.Items.AddRange(new object[] { "1分钟", "5分钟", "15分钟", "30分钟", "60分钟", "日线", "周线", "月线", "季序", "年序", "1秒" });
            this.comboBox10.Location = new System.Drawing.Point(60, 0xb0);
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.Size = new System.Drawing.Size(0x79, 20);
            this.comboBox10.TabIndex = 4;
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(0x13, 0xb4);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(0x23, 12);
            this.label18.TabIndex = 3;
            this.label18.Text = "类型:";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(0x1bd, 0x110);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.buttonReset);
            base.Controls.Add(this.buttonCancel);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "ADXDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ADX";
            base.Load += new EventHandler(this.ADXDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
