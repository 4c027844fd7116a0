/*
 * Modal settings dialog for a DonchianChannel indicator. The caller assigns indicator first, then
 * Load copies its day count, two pen colours, three term lengths and interval into the controls.
 * The OK button parses these values and writes them back, raising IsParaChanged when the days or a
 * colour differ, then closes with DialogResult.OK. Cancel closes without writing anything. The
 * default button refills only the day count and the colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace Basics
{
	public class frmDonchianChannelDialog :  Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdDefault;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TextBox numDay;
		private System.Windows.Forms.Label lblDay;
		private System.Windows.Forms.TabPage tabPage2;
		private ColorComboBox colorUpper;
		private ColorComboBox colorLower;
		private System.Windows.Forms.Label lblLowerband;
		private System.Windows.Forms.Label lblUpperband;
		private System.Windows.Forms.TextBox Longterm;
		/// <summary>
		/// Must be assigned before the form loads, because Load and the OK handler dereference it
		/// without a null check.
		/// </summary>
		public Basics.DonchianChannel indicator=null;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Midterm;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox Shortterm;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cmbKtype;
		private System.Windows.Forms.Label lblKtype;
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The OK button's Click is wired to btnDefaultClick, and the default button's Click is
		/// wired to cmdDefaultClick.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDonchianChannelDialog));
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdDefault = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.Longterm = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Midterm = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Shortterm = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numDay = new System.Windows.Forms.TextBox();
			this.lblDay = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.colorUpper = new Basics.ColorComboBox();
			this.colorLower = new Basics.ColorComboBox();
			this.lblLowerband = new System.Windows.Forms.Label();
			this.lblUpperband = new System.Windows.Forms.Label();
			this.cmbKtype = new System.Windows.Forms.ComboBox();
			this.lblKtype = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.Location = new System.Drawing.Point(274, 245);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "确定";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.btnDefaultClick);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Location = new System.Drawing.Point(365, 245);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "取消";
			this.cmdCancel.UseVisualStyleBackColor = true;
			this.cmdCancel.Click += new System.EventHandler(this.btnCancelClick);
			// 
			// cmdDefault
			// 
			this.cmdDefault.Location = new System.Drawing.Point(12, 245);
			this.cmdDefault.Name = "cmdDefault";
			this.cmdDefault.Size = new System.Drawing.Size(75, 23);
			this.cmdDefault.TabIndex = 1;
			this.cmdDefault.Text = "恢复缺省";
			this.cmdDefault.UseVisualStyleBackColor = true;
			this.cmdDefault.Click += new System.EventHandler(this.cmdDefaultClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(11, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(428, 236);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cmbKtype);
			this.tabPage1.Controls.Add(this.lblKtype);
			this.tabPage1.Controls.Add(this.Longterm);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.Midterm);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.Shortterm);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.numDay);
			this.tabPage1.Controls.Add(this.lblDay);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(420, 211);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "天数";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// Longterm
			// 
			this.Longterm.Location = new System.Drawing.Point(78, 134);
			this.Longterm.Name = "Longterm";
			this.Longterm.Size = new System.Drawing.Size(91, 21);
			this.Longterm.TabIndex = 11;
			this.Longterm.Text = "252";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(31, 137);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "长期";
			// 
			// Midterm
			// 
			this.Midterm.Location = new System.Drawing.Point(78, 107);
			this.Midterm.Name = "Midterm";
			this.Midterm.Size = new System.Drawing.Size(91, 21);
			this.Midterm.TabIndex = 13;
			this.Midterm.Text = "56";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(31, 110);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 12);
			this.label3.TabIndex = 8;
			this.label3.Text = "中期";
			// 
			// Shortterm
			// 
			this.Shortterm.Location = new System.Drawing.Point(78, 80);
			this.Shortterm.Name = "Shortterm";
			this.Shortterm.Size = new System.Drawing.Size(91, 21);
			this.Shortterm.TabIndex = 12;
			this.Shortterm.Text = "14";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(31, 83);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 12);
			this.label4.TabIndex = 10;
			this.label4.Text = "短期";
			// 
			// numDay
			// 
			this.numDay.Location = new System.Drawing.Point(78, 16);
			this.numDay.Name = "numDay";
			this.numDay.Size = new System.Drawing.Size(91, 21);
			this.numDay.TabIndex = 1;
			this.numDay.Text = "20";
			// 
			// lblDay
			// 
			this.lblDay.AutoSize = true;
			this.lblDay.Location = new System.Drawing.Point(13, 19);
			this.lblDay.Name = "lblDay";
			this.lblDay.Size = new System.Drawing.Size(59, 12);
			this.lblDay.TabIndex = 0;
			this.lblDay.Text = "计算天数:";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.colorUpper);
			this.tabPage2.Controls.Add(this.colorLower);
			this.tabPage2.Controls.Add(this.lblLowerband);
			this.tabPage2.Controls.Add(this.lblUpperband);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(420, 211);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "色彩";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// colorUpper
			// 
			this.colorUpper.Extended = true;
			this.colorUpper.Location = new System.Drawing.Point(72, 64);
			this.colorUpper.Name = "colorUpper";
			this.colorUpper.SelectedColor = System.Drawing.Color.Cyan;
			this.colorUpper.Size = new System.Drawing.Size(87, 26);
			this.colorUpper.TabIndex = 2;
			// 
			// colorLower
			// 
			this.colorLower.Extended = true;
			this.colorLower.Location = new System.Drawing.Point(72, 32);
			this.colorLower.Name = "colorLower";
			this.colorLower.SelectedColor = System.Drawing.Color.Cyan;
			this.colorLower.Size = new System.Drawing.Size(87, 26);
			this.colorLower.TabIndex = 2;
			// 
			// lblLowerband
			// 
			this.lblLowerband.AutoSize = true;
			this.lblLowerband.Location = new System.Drawing.Point(25, 71);
			this.lblLowerband.Name = "lblLowerband";
			this.lblLowerband.Size = new System.Drawing.Size(35, 12);
			this.lblLowerband.TabIndex = 1;
			this.lblLowerband.Text = "上轨:";
			// 
			// lblUpperband
			// 
			this.lblUpperband.AutoSize = true;
			this.lblUpperband.Location = new System.Drawing.Point(37, 38);
			this.lblUpperband.Name = "lblUpperband";
			this.lblUpperband.Size = new System.Drawing.Size(23, 12);
			this.lblUpperband.TabIndex = 1;
			this.lblUpperband.Text = "下轨:";
			// 
			// cmbKtype
			// 
			this.cmbKtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKtype.FormattingEnabled = true;
			this.cmbKtype.Items.AddRange(new object[] {
            "1分钟",
            "5分钟",
            "15分钟",
            "30分钟",
            "60分钟",
            "日线",
            "周线",
            "月线",
            "季线",
            "年线",
            "实时数据"});
			this.cmbKtype.Location = new System.Drawing.Point(78, 185);
			this.cmbKtype.Name = "cmbKtype";
			this.cmbKtype.Size = new System.Drawing.Size(121, 20);
			this.cmbKtype.TabIndex = 15;
			// 
			// lblKtype
			// 
			this.lblKtype.AutoSize = true;
			this.lblKtype.Location = new System.Drawing.Point(37, 189);
			this.lblKtype.Name = "lblKtype";
			this.lblKtype.Size = new System.Drawing.Size(35, 12);
			this.lblKtype.TabIndex = 14;
			this.lblKtype.Text = "周期:";
			// 
			// frmDonchianChannelDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 272);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdDefault);
			this.Controls.Add(this.cmdOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDonchianChannelDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "D-Channel指标设置";
			this.Load += new System.EventHandler(this.frmDonchianChannelDialogLoad);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);
		}

		
		public frmDonchianChannelDialog()
		{
			InitializeComponent();
		}
		
		void btnDefaultClick(object sender,System.EventArgs e)
		{
			// Compare before the assignments below overwrite the old values. Only the days and the
			// two colours count, so editing just the terms or the interval leaves IsParaChanged
			// unchanged. Empty, non-numeric or out-of-range text keeps the dialog open before
			// anything is written.
			ushort days;
			int longterm, midterm, shortterm;
			if(!ushort.TryParse(numDay.Text, out days) || !int.TryParse(Longterm.Text, out longterm)
				|| !int.TryParse(Midterm.Text, out midterm) || !int.TryParse(Shortterm.Text, out shortterm))
			{
				MessageBox.Show("请输入有效的数字。");
				return;
			}
			if(indicator.pen1.Color != colorLower.SelectedColor || indicator.pen2.Color != colorUpper.SelectedColor || indicator.nDays != days)
				indicator.IsParaChanged=true;
			indicator.nDays = days;
			indicator.pen1.Color = colorLower.SelectedColor;
			indicator.pen2.Color = colorUpper.SelectedColor;
			indicator.Longterm = longterm;
			indicator.Midterm = midterm;
			indicator.Shortterm = shortterm;
			// The combo list order must match KType values 0 to 10, because the selected index is
			// cast straight to the enum.
			indicator.ktype = (KType)cmbKtype.SelectedIndex;
			this.DialogResult = DialogResult.OK;
		}
		
		void btnCancelClick(object sender,System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		void frmDonchianChannelDialogLoad(object sender, EventArgs e)
		{
			// Cleared on every load, so the flag reports only edits made while the dialog is shown
			// this time.
			indicator.IsParaChanged=false;
			numDay.Text = indicator.nDays.ToString();
			colorLower.SelectedColor =indicator.pen1.Color;
			colorUpper.SelectedColor = indicator.pen2.Color;
			colorLower.Refresh();
			colorUpper.Refresh();
			Longterm.Text = indicator.Longterm.ToString();
			Midterm.Text = indicator.Midterm.ToString();
			Shortterm.Text = indicator.Shortterm.ToString();
			// Throws if ktype lies outside the eleven listed intervals.
			cmbKtype.SelectedIndex = (int)(KType)(indicator.ktype);
			
		}
		/// <summary>
		/// Changes only the controls, so nothing reaches the indicator until OK is pressed, and the
		/// term and interval fields keep their current text.
		/// </summary>
		void cmdDefaultClick(object sender,System.EventArgs e)
		{
			numDay.Text = "20";
			colorLower.SelectedColor = Color.Yellow;
			colorUpper.SelectedColor = Color.Yellow;
			colorLower.Refresh();
			colorUpper.Refresh();
		}
	}
}
