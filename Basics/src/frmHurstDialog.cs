/*
 * Edits the settings of a Hurst indicator in a modal dialog. On Load the indicator's values are
 * copied into the controls, and a histogram of its data is drawn if it has any. OK parses the text
 * boxes, raises IsParaChanged when the day count, target data or colour differ, and writes every
 * field back. Cancel and the defaults button never touch the indicator.
 */
#region using

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using myStockLib;

#endregion


namespace Basics
{
	public class frmHurstDialog : Form
	{
		private Button BtCancel;
		private Button BtOk;
		private Button button2;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private ComboBox comboBox_TargeData;
		private Label label2;
		private TextBox textBox_Nday;
		private Label label1;
		private TabPage tabPage2;
		private ColorComboBox colorComboBox1;
		private Label label3;
		private TabPage tabPage3;
		private HistChart histChart1;
		private TextBox txtLongterm;
		private Label labelLongterm;
		private TextBox txtMidterm;
		private Label labelMidterm;
		private TextBox txtShortterm;
		private Label labelShortterm;
		private ComboBox cbKtype;
		private Label labelKtype;

		/// <summary>
		/// Must be assigned before the form is shown, because Load and OK both dereference it.
		/// </summary>
		public Hurst indicator;

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmHurstDialog));
			this.BtCancel = new Button();
			this.BtOk = new Button();
			this.button2 = new Button();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.txtLongterm = new TextBox();
			this.labelLongterm = new Label();
			this.txtMidterm = new TextBox();
			this.labelMidterm = new Label();
			this.txtShortterm = new TextBox();
			this.labelShortterm = new Label();
			this.comboBox_TargeData = new ComboBox();
			this.label2 = new Label();
			this.textBox_Nday = new TextBox();
			this.label1 = new Label();
			this.tabPage2 = new TabPage();
			this.colorComboBox1 = new ColorComboBox();
			this.label3 = new Label();
			this.tabPage3 = new TabPage();
			this.histChart1 = new HistChart();
			this.cbKtype = new ComboBox();
			this.labelKtype = new Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// BtCancel
			// 
			this.BtCancel.Location = new Point(274, 245);
			this.BtCancel.Name = "BtCancel";
			this.BtCancel.Size = new Size(75, 23);
			this.BtCancel.TabIndex = 1;
			this.BtCancel.Text = "";
			this.BtCancel.UseVisualStyleBackColor = true;
			this.BtCancel.Click += new EventHandler(this.BtCancel_Click);
			// 
			// BtOk
			// 
			this.BtOk.Location = new Point(365, 245);
			this.BtOk.Name = "BtOk";
			this.BtOk.Size = new Size(75, 23);
			this.BtOk.TabIndex = 1;
			this.BtOk.Text = "";
			this.BtOk.UseVisualStyleBackColor = true;
			this.BtOk.Click += new EventHandler(this.BtOk_Click);
			// 
			// button2
			// 
			this.button2.Location = new Point(12, 245);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new EventHandler(this.button2_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new Point(11, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(428, 236);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cbKtype);
			this.tabPage1.Controls.Add(this.labelKtype);
			this.tabPage1.Controls.Add(this.txtLongterm);
			this.tabPage1.Controls.Add(this.labelLongterm);
			this.tabPage1.Controls.Add(this.txtMidterm);
			this.tabPage1.Controls.Add(this.labelMidterm);
			this.tabPage1.Controls.Add(this.txtShortterm);
			this.tabPage1.Controls.Add(this.labelShortterm);
			this.tabPage1.Controls.Add(this.comboBox_TargeData);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.textBox_Nday);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(420, 211);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// txtLongterm
			// 
			this.txtLongterm.Location = new Point(60, 123);
			this.txtLongterm.Name = "txtLongterm";
			this.txtLongterm.Size = new Size(91, 21);
			this.txtLongterm.TabIndex = 11;
			this.txtLongterm.Text = "";
			// 
			// labelLongterm
			// 
			this.labelLongterm.AutoSize = true;
			this.labelLongterm.Location = new Point(13, 126);
			this.labelLongterm.Name = "labelLongterm";
			this.labelLongterm.Size = new Size(35, 12);
			this.labelLongterm.TabIndex = 9;
			this.labelLongterm.Text = "";
			// 
			// txtMidterm
			// 
			this.txtMidterm.Location = new Point(60, 96);
			this.txtMidterm.Name = "txtMidterm";
			this.txtMidterm.Size = new Size(91, 21);
			this.txtMidterm.TabIndex = 13;
			this.txtMidterm.Text = "";
			// 
			// labelMidterm
			// 
			this.labelMidterm.AutoSize = true;
			this.labelMidterm.Location = new Point(13, 99);
			this.labelMidterm.Name = "labelMidterm";
			this.labelMidterm.Size = new Size(35, 12);
			this.labelMidterm.TabIndex = 8;
			this.labelMidterm.Text = "";
			// 
			// txtShortterm
			// 
			this.txtShortterm.Location = new Point(60, 69);
			this.txtShortterm.Name = "txtShortterm";
			this.txtShortterm.Size = new Size(91, 21);
			this.txtShortterm.TabIndex = 12;
			this.txtShortterm.Text = "";
			// 
			// labelShortterm
			// 
			this.labelShortterm.AutoSize = true;
			this.labelShortterm.Location = new Point(13, 72);
			this.labelShortterm.Name = "labelShortterm";
			this.labelShortterm.Size = new Size(35, 12);
			this.labelShortterm.TabIndex = 10;
			this.labelShortterm.Text = "";
			// 
			// comboBox_TargeData
			// 
			this.comboBox_TargeData.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_TargeData.FormattingEnabled = true;
			this.comboBox_TargeData.Items.AddRange(new object[] {
				"",
				"",
				"",
				"",
				"",
				""});
			this.comboBox_TargeData.Location = new Point(275, 133);
			this.comboBox_TargeData.Name = "comboBox_TargeData";
			this.comboBox_TargeData.Size = new Size(121, 20);
			this.comboBox_TargeData.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(196, 141);
			this.label2.Name = "label2";
			this.label2.Size = new Size(47, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "";
			// 
			// textBox_Nday
			// 
			this.textBox_Nday.Location = new Point(60, 17);
			this.textBox_Nday.Name = "textBox_Nday";
			this.textBox_Nday.Size = new Size(91, 21);
			this.textBox_Nday.TabIndex = 1;
			this.textBox_Nday.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(13, 20);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.colorComboBox1);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Location = new Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new Padding(3);
			this.tabPage2.Size = new Size(420, 211);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// colorComboBox1
			// 
			this.colorComboBox1.Extended = true;
			this.colorComboBox1.Location = new Point(72, 32);
			this.colorComboBox1.Name = "colorComboBox1";
			this.colorComboBox1.SelectedColor = Color.Cyan;
			this.colorComboBox1.Size = new Size(87, 26);
			this.colorComboBox1.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(37, 39);
			this.label3.Name = "label3";
			this.label3.Size = new Size(35, 12);
			this.label3.TabIndex = 1;
			this.label3.Text = "";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.histChart1);
			this.tabPage3.Location = new Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new Size(420, 211);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// histChart1
			// 
			this.histChart1.BackColor = Color.Black;
			this.histChart1.Location = new Point(3, 3);
			this.histChart1.Name = "histChart1";
			this.histChart1.Size = new Size(414, 205);
			this.histChart1.TabIndex = 3;
			// 
			// cbKtype
			// 
			this.cbKtype.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbKtype.FormattingEnabled = true;
			this.cbKtype.Items.AddRange(new object[] {
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				"",
				""});
			this.cbKtype.Location = new Point(60, 188);
			this.cbKtype.Name = "cbKtype";
			this.cbKtype.Size = new Size(121, 20);
			this.cbKtype.TabIndex = 15;
			// 
			// labelKtype
			// 
			this.labelKtype.AutoSize = true;
			this.labelKtype.Location = new Point(19, 192);
			this.labelKtype.Name = "labelKtype";
			this.labelKtype.Size = new Size(35, 12);
			this.labelKtype.TabIndex = 14;
			this.labelKtype.Text = "";
			// 
			// frmHurstDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(445, 272);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.BtOk);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.BtCancel);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "frmHurstDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "";
			this.Load += new EventHandler(this.frmHurstDialog_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmHurstDialog()
		{
			InitializeComponent();
		}

		private void BtOk_Click(object sender, EventArgs e)
		{
            ushort nDays;
            int longterm, midterm, shortterm;
            // The day count is parsed as ushort, so "-1" or "70000" fails here, while the three
            // term boxes accept any int.
            if (!ushort.TryParse(textBox_Nday.Text, out nDays) ||
                !int.TryParse(txtLongterm.Text, out longterm) ||
                !int.TryParse(txtMidterm.Text, out midterm) ||
                !int.TryParse(txtShortterm.Text, out shortterm))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }

            // Only these three settings raise the flag. A change limited to the terms or ktype
            // leaves it at the false set by Load.
            if (indicator.nDays != nDays ||
                (int)indicator.targetData != comboBox_TargeData.SelectedIndex ||
                indicator.pen1.Color != colorComboBox1.SelectedColor)
            {
                indicator.IsParaChanged = true;
            }
            
			// All text boxes are parsed above; on empty, non-numeric or out-of-range text
			// nothing is written and the dialog stays open.
			indicator.nDays = nDays;
			// The combo's item order must match the TargetData values, since the index is cast
			// straight to the enum.
			indicator.targetData = (TargetData)comboBox_TargeData.SelectedIndex;
			indicator.pen1.Color = colorComboBox1.SelectedColor;
            indicator.Longterm = longterm;
            indicator.Midterm = midterm;
            indicator.Shortterm = shortterm;
            indicator.ktype = (KType)cbKtype.SelectedIndex;
			// Setting DialogResult closes the modal dialog and reports OK to the caller.
			DialogResult = DialogResult.OK;
		}

		private void BtCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void frmHurstDialog_Load(object sender, EventArgs e)
		{
            // Clearing the flag here means a later true can only come from edits made in this
            // session.
            indicator.IsParaChanged = false;
            textBox_Nday.Text = indicator.nDays.ToString();
			comboBox_TargeData.SelectedIndex = (int)indicator.targetData;
			colorComboBox1.SelectedColor = indicator.pen1.Color;
			colorComboBox1.Refresh();

            if (indicator.listData.Count > 0)//如果已经有数据了
            {
                //为了节省资源，在现用的时候才计算。
                double a=0, b = 0;
                List<double> list=new List<double>();
                for (int i = 0; i < indicator.listData.Count;i++ )
                {
                    // Values equal to -9999.9 are left out before binning.
                    if (indicator.listData[i] != -9999.9)
                        list.Add(indicator.listData[i]);
                }

                // The data is binned into 100 buckets. a and b come back by ref and are given to
                // the chart as its min and max.
                double[] dhist = Tool.Hist(list, 100, ref a, ref b);
                histChart1.hist = dhist;
                histChart1.minvalue = a;
                histChart1.maxvalue = b;

                histChart1.Draw();
            }
            txtLongterm.Text = indicator.Longterm.ToString();
            txtMidterm.Text = indicator.Midterm.ToString();
            txtShortterm.Text = indicator.Shortterm.ToString();
            // The index is cast from ktype, so the eleven items must follow that enum's order.
            cbKtype.SelectedIndex=(int)indicator.ktype;
		}

		/// <summary>
		/// Resets only the day count, target data and colour. Terms and ktype are unchanged, and
		/// nothing reaches the indicator until OK.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			textBox_Nday.Text = "16";
			comboBox_TargeData.SelectedIndex = 0;
			colorComboBox1.SelectedColor = Color.Bisque;
			colorComboBox1.Refresh();
		}
	}
}
