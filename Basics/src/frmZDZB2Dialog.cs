/*
 * Modal dialog that edits a ZDZB2 indicator's settings: two day counts, an MA day count, two pen
 * colours and the K-line period. Load copies the indicator's values into the controls, clears
 * IsParaChanged, and fills the histogram tab from listData. OK validates the text fields, writes
 * every setting back, and raises IsParaChanged only if a count or colour differs. The default
 * button only refills controls, so nothing reaches the indicator unless OK succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using myStockLib;

namespace Basics
{
	public class frmZDZB2Dialog : Form
	{
		/// <summary>
		/// Must be assigned before ShowDialog, because Load dereferences it immediately.
		/// </summary>
		public ZDZB2 indicator;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.TabControl tabControlParameter;
		private System.Windows.Forms.TabPage tabPageParameter;
		private System.Windows.Forms.TextBox txtNDays1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage tabPageDiagram;
		private System.Windows.Forms.Label labelColor1;
		private ColorComboBox colorComboBox1;
		private System.Windows.Forms.TabPage tabPageHist;
		private HistChart hc;
		private System.Windows.Forms.TextBox txtCandleMA;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtNDays2;
		private System.Windows.Forms.Label label3;
		private ColorComboBox colorComboBox2;
		private System.Windows.Forms.Label labelColor2;
		private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
	
		

		public frmZDZB2Dialog()
		{
			this.InitializeComponent();
		}

		private void ConfirmParameters(object a,EventArgs b)
		{
			

			// All three fields are parsed before anything is assigned, so text that ushort.TryParse
			// rejects (non-numeric, negative, above 65535) keeps the dialog open and leaves the
			// indicator untouched.
			ushort days1, days2, maDays;
			if (!ushort.TryParse(this.txtNDays1.Text, out days1) || !ushort.TryParse(this.txtNDays2.Text, out days2) || !ushort.TryParse(this.txtCandleMA.Text, out maDays))
			{
				MessageBox.Show("请输入有效的数字。");
				return;
			}
			// flag stays true only if all three counts and both colours are unchanged. The K-line
			// selection is not part of this comparison.
			bool flag = indicator.nDays1 == days1 && indicator.nDays2 == days2 && indicator.MAnDays==maDays;
			flag = flag && (indicator.pen1.Color == colorComboBox1.SelectedColor) && (indicator.pen2.Color == colorComboBox2.SelectedColor);
			if (!flag)
			{
				// Only ever set to true here. Load is where it returns to false.
				indicator.IsParaChanged = true;
			}
            indicator.nDays1 = days1;
            indicator.nDays2 = days2;
			indicator.MAnDays = maDays;
			
			// The cast assumes comboBox1's eleven items are in the same order as KType's numeric
			// values.
			indicator.ktype = (KType)this.comboBox1.SelectedIndex;
            indicator.pen1.Color = colorComboBox1.SelectedColor;
			indicator.pen2.Color = colorComboBox2.SelectedColor;
			// Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
			DialogResult = DialogResult.OK;
		}

		private void CancelDialog(object a,EventArgs b)
		{
			DialogResult = DialogResult.Cancel;
		}

		private void frmZDZB2Dialog_Load(object sender, EventArgs e)
		{
			// Reset so that after the dialog closes, IsParaChanged reflects only this session.
			indicator.IsParaChanged = false;
			this.txtNDays1.Text = indicator.nDays1.ToString();
			this.txtNDays2.Text = indicator.nDays2.ToString();
			this.txtCandleMA.Text = indicator.MAnDays.ToString();

			colorComboBox1.SelectedColor = indicator.pen1.Color;
			colorComboBox2.SelectedColor = indicator.pen2.Color;
			// Refresh repaints the swatches after SelectedColor is changed in code.
			colorComboBox1.Refresh();
			colorComboBox2.Refresh();
			

			// With no computed data, the histogram tab is left empty.
			if (indicator.listData.Count > 0)
			{
				double minValue = 0;
				double maxValue = 0;
				// Tool.Hist takes a bin count of 100 and returns the range through minValue and
				// maxValue.
				double[] hist = Tool.Hist(indicator.listData, 100,ref minValue,ref maxValue);
				hc.hist = hist;
				hc.minvalue = minValue;
				hc.maxvalue = maxValue;
				hc.Draw();
			}
			comboBox1.SelectedIndex = (int)indicator.ktype;
		}

		private void btnDefault_Click(object sender, EventArgs e)
		{
			// These match the designer's initial text and colours. The K-line selection is left as
			// it is.
			this.txtNDays1.Text = "13";
			this.txtNDays2.Text = "7";
			this.txtCandleMA.Text = "9";
			colorComboBox1.SelectedColor = Color.Yellow;
			colorComboBox1.Refresh();
			colorComboBox2.SelectedColor = Color.Red;
			colorComboBox2.Refresh();	
		
		}
        #region 对话框设计器部分
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are only released on an explicit Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZDZB2Dialog));
				
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.tabControlParameter = new System.Windows.Forms.TabControl();
			this.tabPageParameter = new System.Windows.Forms.TabPage();
			this.txtCandleMA = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtNDays2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNDays1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageDiagram = new System.Windows.Forms.TabPage();
			this.colorComboBox2 = new ColorComboBox();
			this.labelColor2 = new System.Windows.Forms.Label();
			this.colorComboBox1 = new ColorComboBox();
			this.labelColor1 = new System.Windows.Forms.Label();
			this.tabPageHist = new System.Windows.Forms.TabPage();
			this.hc = new HistChart();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
			this.tabControlParameter.SuspendLayout();
			this.tabPageParameter.SuspendLayout();
			this.tabPageDiagram.SuspendLayout();
			this.tabPageHist.SuspendLayout();
			this.SuspendLayout();
			
			
			this.btnOK.Location = new System.Drawing.Point(274, 245);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确认";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.ConfirmParameters);
			
			this.btnCancel.Location = new System.Drawing.Point(365, 245);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.CancelDialog);
			
			this.btnDefault.Location = new System.Drawing.Point(12, 245);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(75, 23);
			this.btnDefault.TabIndex = 1;
			this.btnDefault.Text = "系统默认";
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			
			this.tabControlParameter.Controls.Add(this.tabPageParameter);
			this.tabControlParameter.Controls.Add(this.tabPageDiagram);
			this.tabControlParameter.Controls.Add(this.tabPageHist);
			this.tabControlParameter.Location = new System.Drawing.Point(11, 3);
			this.tabControlParameter.Name = "tabControlParameter";
			this.tabControlParameter.SelectedIndex = 0;
			this.tabControlParameter.Size = new System.Drawing.Size(428, 236);
			this.tabControlParameter.TabIndex = 2;
			
			this.tabPageParameter.Controls.Add(this.comboBox1);
            this.tabPageParameter.Controls.Add(this.label2);
			this.tabPageParameter.Controls.Add(this.txtCandleMA);
			this.tabPageParameter.Controls.Add(this.label5);
			this.tabPageParameter.Controls.Add(this.txtNDays2);
			this.tabPageParameter.Controls.Add(this.label3);
			this.tabPageParameter.Controls.Add(this.txtNDays1);
			this.tabPageParameter.Controls.Add(this.label1);
			this.tabPageParameter.Location = new System.Drawing.Point(4, 21);
			this.tabPageParameter.Name = "tabPageParameter";
			this.tabPageParameter.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageParameter.Size = new System.Drawing.Size(420, 211);
			this.tabPageParameter.TabIndex = 0;
			this.tabPageParameter.Text = "参数";
			this.tabPageParameter.UseVisualStyleBackColor = true;
			
			this.txtCandleMA.Location = new System.Drawing.Point(63, 70);
			this.txtCandleMA.Name = "txtCandleMA";
			this.txtCandleMA.Size = new System.Drawing.Size(91, 21);
			this.txtCandleMA.TabIndex = 1;
			this.txtCandleMA.Text = "9";
			
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 73);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "MA日";
			
			this.txtNDays2.Location = new System.Drawing.Point(63, 43);
			this.txtNDays2.Name = "txtNDays2";
			this.txtNDays2.Size = new System.Drawing.Size(91, 21);
			this.txtNDays2.TabIndex = 1;
			this.txtNDays2.Text = "7";
			
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "均线日";
			
			this.txtNDays1.Location = new System.Drawing.Point(63, 16);
			this.txtNDays1.Name = "txtNDays1";
			this.txtNDays1.Size = new System.Drawing.Size(91, 21);
			this.txtNDays1.TabIndex = 1;
			this.txtNDays1.Text = "13";
			
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "参数N1";
			
			this.tabPageDiagram.Controls.Add(this.colorComboBox2);
			this.tabPageDiagram.Controls.Add(this.labelColor2);
			this.tabPageDiagram.Controls.Add(this.colorComboBox1);
			this.tabPageDiagram.Controls.Add(this.labelColor1);
			this.tabPageDiagram.Location = new System.Drawing.Point(4, 21);
			this.tabPageDiagram.Name = "tabPageDiagram";
			this.tabPageDiagram.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDiagram.Size = new System.Drawing.Size(420, 211);
			this.tabPageDiagram.TabIndex = 1;
			this.tabPageDiagram.Text = "画线";
			this.tabPageDiagram.UseVisualStyleBackColor = true;
			
			this.colorComboBox2.Extended = true;
			this.colorComboBox2.Location = new System.Drawing.Point(72, 64);
			this.colorComboBox2.Name = "toolStripColorComboBox1";
			this.colorComboBox2.SelectedColor = System.Drawing.Color.Red;
			this.colorComboBox2.Size = new System.Drawing.Size(87, 26);
			this.colorComboBox2.TabIndex = 2;
			
			this.labelColor2.AutoSize = true;
			this.labelColor2.Location = new System.Drawing.Point(24, 71);
			this.labelColor2.Name = "labelColor2";
			this.labelColor2.Size = new System.Drawing.Size(35, 12);
			this.labelColor2.TabIndex = 1;
			this.labelColor2.Text = "颜色2";
			
			this.colorComboBox1.Extended = true;
			this.colorComboBox1.Location = new System.Drawing.Point(72, 32);
			this.colorComboBox1.Name = "toolStripColorComboBox1";
			this.colorComboBox1.SelectedColor = System.Drawing.Color.Yellow;
			this.colorComboBox1.Size = new System.Drawing.Size(87, 26);
			this.colorComboBox1.TabIndex = 2;
			
			this.labelColor1.AutoSize = true;
			this.labelColor1.Location = new System.Drawing.Point(24, 37);
			this.labelColor1.Name = "labelColor1";
			this.labelColor1.Size = new System.Drawing.Size(35, 12);
			this.labelColor1.TabIndex = 1;
			this.labelColor1.Text = "颜色1";
			
			this.tabPageHist.Controls.Add(this.hc);
			this.tabPageHist.Location = new System.Drawing.Point(4, 21);
			this.tabPageHist.Name = "tabPageHist";
			this.tabPageHist.Size = new System.Drawing.Size(420, 211);
			this.tabPageHist.TabIndex = 2;
			this.tabPageHist.Text = "统计";
			this.tabPageHist.UseVisualStyleBackColor = true;
			
			this.hc.BackColor = System.Drawing.Color.Black;
			this.hc.Location = new System.Drawing.Point(3, 3);
			this.hc.Name = "hc";
			this.hc.Size = new System.Drawing.Size(414, 205);
			this.hc.TabIndex = 3;
			
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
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
            "分笔"});
			this.comboBox1.Location = new System.Drawing.Point(63, 169);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 20);
			this.comboBox1.TabIndex = 4;
			
			this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 173);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(35, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "K线";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(445, 272);
            this.Controls.Add(this.tabControlParameter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmZDZB2Dialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "多头空头对决线参数";
			this.Load += new System.EventHandler(this.frmZDZB2Dialog_Load);
			this.tabControlParameter.ResumeLayout(false);
			this.tabPageParameter.ResumeLayout(false);
			this.tabPageParameter.PerformLayout();
			this.tabPageDiagram.ResumeLayout(false);
			this.tabPageDiagram.PerformLayout();
			this.tabPageHist.ResumeLayout(false);
			this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
