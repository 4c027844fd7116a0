/*
 * Modal dialog for an indicator's nDays1, nDays2 and ktype. Load copies them into two text boxes
 * and an eleven-item combo box, OK validates and writes them back, and Cancel or closing leaves
 * them untouched. indicator must be assigned before the form is shown, because Load reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

namespace Basics
{
	public class frmParaDialog : Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnReserve;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TextBox txtpara1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPara2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmbAlgorithm;
		private System.Windows.Forms.Label label3;
		public IndicatorObject indicator;
		
		private System.ComponentModel.IContainer components = null;
		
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParaDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnReserve = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.cmbAlgorithm = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPara2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtpara1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(274, 245);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(365, 245);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnReserve
			// 
			this.btnReserve.Location = new System.Drawing.Point(12, 245);
			this.btnReserve.Name = "btnReserve";
			this.btnReserve.Size = new System.Drawing.Size(75, 23);
			this.btnReserve.TabIndex = 1;
			this.btnReserve.Text = "Default";
			this.btnReserve.UseVisualStyleBackColor = true;
			this.btnReserve.Click += new System.EventHandler(this.BtnReserveClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Location = new System.Drawing.Point(11, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(428, 236);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.cmbAlgorithm);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.txtPara2);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.txtpara1);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(420, 211);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Parameters";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// cmbAlgorithm
			// 
			this.cmbAlgorithm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlgorithm.FormattingEnabled = true;
			this.cmbAlgorithm.Items.AddRange(new object[] {
			"Type 1",
			"Type 2",
			"Type 3",
			"Type 4",
			"Type 5",
			"Type 6",
			"Type 7",
			"Type 8",
			"Type 9",
			"Type 10",
			"Type 11"});
			this.cmbAlgorithm.Location = new System.Drawing.Point(63, 169);
			this.cmbAlgorithm.Name = "cmbAlgorithm";
			this.cmbAlgorithm.Size = new System.Drawing.Size(121, 20);
			this.cmbAlgorithm.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 173);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(35, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "Type:";
			// 
			// txtPara2
			// 
			this.txtPara2.Location = new System.Drawing.Point(63, 43);
			this.txtPara2.Name = "txtPara2";
			this.txtPara2.Size = new System.Drawing.Size(91, 21);
			this.txtPara2.TabIndex = 1;
			this.txtPara2.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 46);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "Para 2:";
			// 
			// txtpara1
			// 
			this.txtpara1.Location = new System.Drawing.Point(63, 16);
			this.txtpara1.Name = "txtpara1";
			this.txtpara1.Size = new System.Drawing.Size(91, 21);
			this.txtpara1.TabIndex = 1;
			this.txtpara1.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "Para 1:";
			// 
			// frmParaDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 272);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnReserve);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmParaDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Parameters";
			this.Load += new System.EventHandler(this.FrmMADaubleIndexDialogLoad);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.ResumeLayout(false);
		}
		
		public frmParaDialog()
		{
			InitializeComponent();
		}
		
		void BtnOkClick(object sender, EventArgs e)
		{			
			// Comparing before assigning means IsParaChanged flips only when a value really
			// differs. Empty, non-numeric or out-of-range text (over 65535) is rejected
			// before any field is written.
			ushort days1, days2;
			if (!ushort.TryParse(this.txtpara1.Text, out days1) || !ushort.TryParse(this.txtPara2.Text, out days2))
			{
				MessageBox.Show("请输入有效的数字。");
				return;
			}
			if (indicator.nDays1 != days1|| indicator.nDays2 != days2 || (int)indicator.ktype != this.cmbAlgorithm.SelectedIndex)
			  indicator.IsParaChanged = true;
		    indicator.nDays1 = days1;
		    indicator.nDays2 = days2;
			indicator.ktype = (myStockLib.KType)this.cmbAlgorithm.SelectedIndex;

			// Setting DialogResult closes the modal form and becomes ShowDialog's return value.
			this.DialogResult = DialogResult.OK;
		}
		
		void BtnCancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		
		void FrmMADaubleIndexDialogLoad(object sender, EventArgs e)
		{
			// Reset on each opening, so the flag reflects only edits accepted in this session.
			indicator.IsParaChanged = false;
		    this.txtpara1.Text = indicator.nDays1.ToString();
		    this.txtPara2.Text = indicator.nDays2.ToString();
		    // The integer value of ktype is used directly as the combo index, so any value outside
		    // 0 to 10 makes this setter throw.
		    this.cmbAlgorithm.SelectedIndex = (int)indicator.ktype;
		}
		
		
		void BtnReserveClick(object sender, EventArgs e)
		{
			// Only the text boxes change. The combo selection is kept, and the indicator is
			// updated only if OK is then pressed.
			this.txtpara1.Text = "6";
			this.txtPara2.Text = "12";
		}
	}
}
