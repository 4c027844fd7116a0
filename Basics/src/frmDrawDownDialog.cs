/*
 * Modal settings form for the DrawDown object held in `indicator`, which must be assigned before
 * the form loads because Load reads it straight away. Load copies the indicator's settings into
 * the controls and, when it has data, draws a 100-bucket histogram of that data. OK parses every
 * box, sets IsParaChanged if any compared setting differs, and writes all values back. Recalculate
 * applies the day count and target data at once, recomputes, and redraws the histogram. "Use
 * current" copies the histogram's marker values into the buy and sell boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;
namespace Basics
{
	/// <summary>
	/// Settings dialog of the drawdown indicator.
	/// </summary>
	public class frmDrawDownDialog : Form
	{
		/// <summary>
		/// Load, OK and Recalculate all read and write this object directly, so their changes go to
		/// the caller's indicator.
		/// </summary>
		public DrawDown indicator;
		private System.ComponentModel.IContainer components = null;
		public frmDrawDownDialog()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		void btnOK_Click(object sender, System.EventArgs e)
		{
 
			// Only the day count, target data, both colours and both trigger values decide
			// IsParaChanged; the three terms and the period are written below without touching it.
			// Empty, non-numeric or out-of-range text keeps the dialog open before anything is
			// written.
			ushort days;
			double buy, sell;
			int longterm, midterm, shortterm;
			// A ushort only holds 0 to 65535, so a day count of "70000" or "-1" is rejected here.
			if (!ushort.TryParse(txtDays.Text, out days) || !double.TryParse(txtBuyValue.Text, out buy) || !double.TryParse(txtSellValue.Text, out sell)
				|| !int.TryParse(txtLongterm.Text, out longterm) || !int.TryParse(txtMidterm.Text, out midterm) || !int.TryParse(txtShortterm.Text, out shortterm))
			{
				MessageBox.Show("请输入有效的数字。");
				return;
			}
			// The combo index is compared with the enum's integer value, so the order of the combo
			// items must match TargetData. The doubles are compared exactly: "33.0" parses to 33
			// and counts as equal to a stored 33.
			bool isnochanged = (indicator.nDays == days) &&					
				(((int)indicator.targetData) == cmbTargetData.SelectedIndex) &&
				(indicator.pen1.Color == colorCurve.SelectedColor) &&
				(indicator.pen2.Color == colorRedLine.SelectedColor)&&
				(indicator.buyvalue == buy)&&
				(indicator.sellvalue == sell);
			// The flag is only ever raised here. Because Recalculate has already written nDays and
			// targetData, those two compare equal after a recalculation.
			if (!isnochanged)
			{
				indicator.IsParaChanged = true;
			}
			indicator.nDays = days;		
			indicator.targetData = ((TargetData)cmbTargetData.SelectedIndex);
			indicator.pen1.Color = colorCurve.SelectedColor;
			indicator.pen2.Color = colorRedLine.SelectedColor;	
			indicator.buyvalue = buy;
			indicator.sellvalue = sell;
			indicator.Longterm = longterm;
			indicator.Midterm = midterm;
			indicator.Shortterm = shortterm;
			// The cast from the index relies on the eleven items of cmbKType being in the same
			// order as KType.
			indicator.ktype = (myStockLib.KType)cmbKType.SelectedIndex;
			// Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
			this.DialogResult = DialogResult.OK;
		}
		void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		void frmDrawDownDialog_Load(object sender, System.EventArgs e)
		{
			// The flag is cleared on every opening, so after OK it reflects only this session.
			indicator.IsParaChanged = false;
			txtDays.Text = indicator.nDays.ToString();
			txtBuyValue.Text=indicator.buyvalue.ToString();
			txtSellValue.Text = indicator.sellvalue.ToString();
			// An enum value past the last item throws ArgumentOutOfRangeException from
			// SelectedIndex.
			cmbTargetData.SelectedIndex=(int)indicator.targetData;			
			colorCurve.SelectedColor = indicator.pen1.Color;
			colorRedLine.SelectedColor = indicator.pen2.Color;				
			// Repaints the colour combos so they show the newly set colours.
			colorCurve.Refresh();
			colorRedLine.Refresh();
			
			// With an empty list, the histogram is left as it was.
			if (indicator.listData.Count> 0)
			{
				double beginvalue=0;double endvalue=0;
				// Puts the data into 100 buckets and returns, through the ref parameters, the
				// value range that the chart's axis uses.
				double[] hist = Basics.Tool.Hist(indicator.listData,100, ref beginvalue,ref endvalue);   
				histChart.hist = hist;   
				histChart.minvalue = beginvalue;        
				histChart.maxvalue = endvalue;   
				histChart.Draw();
			}
			txtLongterm.Text = indicator.Longterm.ToString();
			txtMidterm.Text  = indicator.Midterm.ToString();
			txtShortterm.Text  = indicator.Shortterm.ToString();
			cmbKType.SelectedIndex = (int)indicator.ktype;
		}
		//////////恢复默认设置/////////////////////
		void btnDefault_Click(object sender, System.EventArgs e)
		{
			// Only the text boxes, target data and colours are reset; the three terms and the
			// period keep their values. Nothing reaches the indicator until OK.
			txtDays.Text ="887";
			txtBuyValue.Text="33";
			txtSellValue.Text = "66";
			cmbTargetData.SelectedIndex=0;	
			colorCurve.SelectedColor = Color.DarkCyan;
			colorRedLine.SelectedColor = Color.Red;				
			colorCurve.Refresh();
			colorRedLine.Refresh();
		}
		void btnUseCurrent_Click(object sender, System.EventArgs e)
		{
			// The low marker fills the sell box and the high marker fills the buy box. A position
			// of 0 counts as unset and leaves its box unchanged.
			if (histChart.hist.Length != 0)
			{
				if (histChart.lowPos != 0)
				{
					txtSellValue.Text = histChart.GetValueAtPos(histChart.lowPos).ToString();
				}
				if (histChart.HighPos != 0)
				{
					txtBuyValue.Text = histChart.GetValueAtPos(histChart.HighPos).ToString();
				}
			}
		}
		void btnRecalculate_Click(object sender, System.EventArgs e)
		{
			btnRecalculate.Enabled = false;
			// These are written straight into the indicator, so they stay in effect even if the
			// dialog is then cancelled.
			indicator.nDays = ushort.Parse(txtDays.Text);
			indicator.targetData=((TargetData)cmbTargetData.SelectedIndex);
			indicator.CalculateALL();
			if (indicator.listData.Count > 0)
			{
				double beginvalue = 0; double endvalue = 0;
				double[] hist = Basics.Tool.Hist(indicator.listData, 100, ref beginvalue, ref endvalue);
				histChart.hist = hist;   
				histChart.minvalue = beginvalue;        
				histChart.maxvalue = endvalue;   
				histChart.Draw();
			}
			btnRecalculate.Enabled = true;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components that need disposing along with the
			// form.
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDrawDownDialog));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnDefault = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabBasic = new System.Windows.Forms.TabPage();
			this.txtLongterm = new System.Windows.Forms.TextBox();
			this.lblLongterm = new System.Windows.Forms.Label();
			this.txtMidterm = new System.Windows.Forms.TextBox();
			this.lblMidterm = new System.Windows.Forms.Label();
			this.txtShortterm = new System.Windows.Forms.TextBox();
			this.lblShortterm = new System.Windows.Forms.Label();
			this.btnRecalculate = new System.Windows.Forms.Button();
			this.txtDays = new System.Windows.Forms.TextBox();
			this.lblDays = new System.Windows.Forms.Label();
			this.lblLowValue = new System.Windows.Forms.Label();
			this.lblHighValue = new System.Windows.Forms.Label();
			this.cmbTargetData = new System.Windows.Forms.ComboBox();
			this.btnUseCurrent = new System.Windows.Forms.Button();
			this.lblTargetData = new System.Windows.Forms.Label();
			this.txtSellValue = new System.Windows.Forms.TextBox();
			this.txtBuyValue = new System.Windows.Forms.TextBox();
			this.tabColor = new System.Windows.Forms.TabPage();
			this.colorRedLine = new ColorComboBox();
			this.lblRedLine = new System.Windows.Forms.Label();
			this.colorCurve = new ColorComboBox();
			this.lblCurve = new System.Windows.Forms.Label();
			this.tabHist = new System.Windows.Forms.TabPage();
			this.histChart = new Basics.HistChart();
			this.cmbKType = new System.Windows.Forms.ComboBox();
			this.lblKType = new System.Windows.Forms.Label();
			this.tabControl.SuspendLayout();
			this.tabBasic.SuspendLayout();
			this.tabColor.SuspendLayout();
			this.tabHist.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(274, 245);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(365, 245);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnDefault
			// 
			this.btnDefault.Location = new System.Drawing.Point(12, 245);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(75, 23);
			this.btnDefault.TabIndex = 1;
			this.btnDefault.Text = "恢复默认";
			this.btnDefault.UseVisualStyleBackColor = true;
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabBasic);
			this.tabControl.Controls.Add(this.tabColor);
			this.tabControl.Controls.Add(this.tabHist);
			this.tabControl.Location = new System.Drawing.Point(11, 3);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(428, 236);
			this.tabControl.TabIndex = 2;
			// 
			// tabBasic
			// 
			this.tabBasic.Controls.Add(this.cmbKType);
			this.tabBasic.Controls.Add(this.lblKType);
			this.tabBasic.Controls.Add(this.txtLongterm);
			this.tabBasic.Controls.Add(this.lblLongterm);
			this.tabBasic.Controls.Add(this.txtMidterm);
			this.tabBasic.Controls.Add(this.lblMidterm);
			this.tabBasic.Controls.Add(this.txtShortterm);
			this.tabBasic.Controls.Add(this.lblShortterm);
			this.tabBasic.Controls.Add(this.btnRecalculate);
			this.tabBasic.Controls.Add(this.txtDays);
			this.tabBasic.Controls.Add(this.lblDays);
			this.tabBasic.Controls.Add(this.lblLowValue);
			this.tabBasic.Controls.Add(this.lblHighValue);
			this.tabBasic.Controls.Add(this.cmbTargetData);
			this.tabBasic.Controls.Add(this.btnUseCurrent);
			this.tabBasic.Controls.Add(this.lblTargetData);
			this.tabBasic.Controls.Add(this.txtSellValue);
			this.tabBasic.Controls.Add(this.txtBuyValue);
			this.tabBasic.Location = new System.Drawing.Point(4, 21);
			this.tabBasic.Name = "tabBasic";
			this.tabBasic.Padding = new System.Windows.Forms.Padding(3);
			this.tabBasic.Size = new System.Drawing.Size(420, 211);
			this.tabBasic.TabIndex = 0;
			this.tabBasic.Text = "基本面设置";
			this.tabBasic.UseVisualStyleBackColor = true;
			// 
			// txtLongterm
			// 
			this.txtLongterm.Location = new System.Drawing.Point(61, 139);
			this.txtLongterm.Name = "txtLongterm";
			this.txtLongterm.Size = new System.Drawing.Size(91, 21);
			this.txtLongterm.TabIndex = 16;
			this.txtLongterm.Text = "10";
			// 
			// lblLongterm
			// 
			this.lblLongterm.AutoSize = true;
			this.lblLongterm.Location = new System.Drawing.Point(14, 142);
			this.lblLongterm.Name = "lblLongterm";
			this.lblLongterm.Size = new System.Drawing.Size(35, 12);
			this.lblLongterm.TabIndex = 14;
			this.lblLongterm.Text = "长期";
			// 
			// txtMidterm
			// 
			this.txtMidterm.Location = new System.Drawing.Point(61, 112);
			this.txtMidterm.Name = "txtMidterm";
			this.txtMidterm.Size = new System.Drawing.Size(91, 21);
			this.txtMidterm.TabIndex = 18;
			this.txtMidterm.Text = "20";
			// 
			// lblMidterm
			// 
			this.lblMidterm.AutoSize = true;
			this.lblMidterm.Location = new System.Drawing.Point(14, 115);
			this.lblMidterm.Name = "lblMidterm";
			this.lblMidterm.Size = new System.Drawing.Size(35, 12);
			this.lblMidterm.TabIndex = 13;
			this.lblMidterm.Text = "中期";
			// 
			// txtShortterm
			// 
			this.txtShortterm.Location = new System.Drawing.Point(61, 85);
			this.txtShortterm.Name = "txtShortterm";
			this.txtShortterm.Size = new System.Drawing.Size(91, 21);
			this.txtShortterm.TabIndex = 17;
			this.txtShortterm.Text = "30";
			// 
			// lblShortterm
			// 
			this.lblShortterm.AutoSize = true;
			this.lblShortterm.Location = new System.Drawing.Point(14, 88);
			this.lblShortterm.Name = "lblShortterm";
			this.lblShortterm.Size = new System.Drawing.Size(35, 12);
			this.lblShortterm.TabIndex = 15;
			this.lblShortterm.Text = "短期";
			// 
			// btnRecalculate
			// 
			this.btnRecalculate.Location = new System.Drawing.Point(61, 42);
			this.btnRecalculate.Name = "btnRecalculate";
			this.btnRecalculate.Size = new System.Drawing.Size(91, 23);
			this.btnRecalculate.TabIndex = 12;
			this.btnRecalculate.Text = "重新计算";
			this.btnRecalculate.UseVisualStyleBackColor = true;
			this.btnRecalculate.Click += new System.EventHandler(this.btnRecalculate_Click);
			// 
			// txtDays
			// 
			this.txtDays.Location = new System.Drawing.Point(61, 15);
			this.txtDays.Name = "txtDays";
			this.txtDays.Size = new System.Drawing.Size(91, 21);
			this.txtDays.TabIndex = 11;
			this.txtDays.Text = "887";
			// 
			// lblDays
			// 
			this.lblDays.AutoSize = true;
			this.lblDays.Location = new System.Drawing.Point(14, 18);
			this.lblDays.Name = "lblDays";
			this.lblDays.Size = new System.Drawing.Size(35, 12);
			this.lblDays.TabIndex = 10;
			this.lblDays.Text = "天数";
			// 
			// lblLowValue
			// 
			this.lblLowValue.AutoSize = true;
			this.lblLowValue.Location = new System.Drawing.Point(187, 48);
			this.lblLowValue.Name = "lblLowValue";
			this.lblLowValue.Size = new System.Drawing.Size(113, 12);
			this.lblLowValue.TabIndex = 9;
			this.lblLowValue.Text = "最近回撤最低点数值:";
			// 
			// lblHighValue
			// 
			this.lblHighValue.AutoSize = true;
			this.lblHighValue.Location = new System.Drawing.Point(187, 18);
			this.lblHighValue.Name = "lblHighValue";
			this.lblHighValue.Size = new System.Drawing.Size(113, 12);
			this.lblHighValue.TabIndex = 8;
			this.lblHighValue.Text = "最近回撤最高点数值:";
			// 
			// cmbTargetData
			// 
			this.cmbTargetData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTargetData.FormattingEnabled = true;
			this.cmbTargetData.Items.AddRange(new object[] {
            "收盘",
            "开盘",
            "最高",
            "最低",
            "中间价(最高+最低)/2",
            "典型价(最高+最低+收盘)/3",
            "成交量"});
			this.cmbTargetData.Location = new System.Drawing.Point(275, 133);
			this.cmbTargetData.Name = "cmbTargetData";
			this.cmbTargetData.Size = new System.Drawing.Size(121, 20);
			this.cmbTargetData.TabIndex = 2;
			// 
			// btnUseCurrent
			// 
			this.btnUseCurrent.Location = new System.Drawing.Point(306, 70);
			this.btnUseCurrent.Name = "btnUseCurrent";
			this.btnUseCurrent.Size = new System.Drawing.Size(91, 23);
			this.btnUseCurrent.TabIndex = 1;
			this.btnUseCurrent.Text = "使用当前值";
			this.btnUseCurrent.UseVisualStyleBackColor = true;
			this.btnUseCurrent.Click += new System.EventHandler(this.btnUseCurrent_Click);
			// 
			// lblTargetData
			// 
			this.lblTargetData.AutoSize = true;
			this.lblTargetData.Location = new System.Drawing.Point(198, 136);
			this.lblTargetData.Name = "lblTargetData";
			this.lblTargetData.Size = new System.Drawing.Size(47, 12);
			this.lblTargetData.TabIndex = 0;
			this.lblTargetData.Text = "计算类型";
			// 
			// txtSellValue
			// 
			this.txtSellValue.Location = new System.Drawing.Point(306, 43);
			this.txtSellValue.Name = "txtSellValue";
			this.txtSellValue.Size = new System.Drawing.Size(91, 21);
			this.txtSellValue.TabIndex = 1;
			this.txtSellValue.Text = "66";
			// 
			// txtBuyValue
			// 
			this.txtBuyValue.Location = new System.Drawing.Point(306, 16);
			this.txtBuyValue.Name = "txtBuyValue";
			this.txtBuyValue.Size = new System.Drawing.Size(91, 21);
			this.txtBuyValue.TabIndex = 1;
			this.txtBuyValue.Text = "33";
			// 
			// tabColor
			// 
			this.tabColor.Controls.Add(this.colorRedLine);
			this.tabColor.Controls.Add(this.lblRedLine);
			this.tabColor.Controls.Add(this.colorCurve);
			this.tabColor.Controls.Add(this.lblCurve);
			this.tabColor.Location = new System.Drawing.Point(4, 21);
			this.tabColor.Name = "tabColor";
			this.tabColor.Padding = new System.Windows.Forms.Padding(3);
			this.tabColor.Size = new System.Drawing.Size(420, 211);
			this.tabColor.TabIndex = 1;
			this.tabColor.Text = "色彩设置";
			this.tabColor.UseVisualStyleBackColor = true;
			// 
			// colorRedLine
			// 
			this.colorRedLine.Extended = true;
			this.colorRedLine.Location = new System.Drawing.Point(54, 51);
			this.colorRedLine.Name = "colorRedLine";
			this.colorRedLine.SelectedColor = System.Drawing.Color.Red;
			this.colorRedLine.Size = new System.Drawing.Size(87, 26);
			this.colorRedLine.TabIndex = 2;
			// 
			// lblRedLine
			// 
			this.lblRedLine.AutoSize = true;
			this.lblRedLine.Location = new System.Drawing.Point(13, 58);
			this.lblRedLine.Name = "lblRedLine";
			this.lblRedLine.Size = new System.Drawing.Size(23, 12);
			this.lblRedLine.TabIndex = 1;
			this.lblRedLine.Text = "红线";
			// 
			// colorCurve
			// 
			this.colorCurve.Extended = true;
			this.colorCurve.Location = new System.Drawing.Point(54, 19);
			this.colorCurve.Name = "colorCurve";
			this.colorCurve.SelectedColor = System.Drawing.Color.Cyan;
			this.colorCurve.Size = new System.Drawing.Size(87, 26);
			this.colorCurve.TabIndex = 2;
			// 
			// lblCurve
			// 
			this.lblCurve.AutoSize = true;
			this.lblCurve.Location = new System.Drawing.Point(13, 26);
			this.lblCurve.Name = "lblCurve";
			this.lblCurve.Size = new System.Drawing.Size(35, 12);
			this.lblCurve.TabIndex = 1;
			this.lblCurve.Text = "曲线";
			// 
			// tabHist
			// 
			this.tabHist.Controls.Add(this.histChart);
			this.tabHist.Location = new System.Drawing.Point(4, 21);
			this.tabHist.Name = "tabHist";
			this.tabHist.Size = new System.Drawing.Size(420, 211);
			this.tabHist.TabIndex = 2;
			this.tabHist.Text = "直方图";
			this.tabHist.UseVisualStyleBackColor = true;
			// 
			// histChart
			// 
			this.histChart.BackColor = System.Drawing.Color.Black;
			this.histChart.Location = new System.Drawing.Point(3, 3);
			this.histChart.Name = "histChart";
			this.histChart.Size = new System.Drawing.Size(414, 205);
			this.histChart.TabIndex = 0;
			// 
			// cmbKType
			// 
			this.cmbKType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKType.FormattingEnabled = true;
			this.cmbKType.Items.AddRange(new object[] {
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
			this.cmbKType.Location = new System.Drawing.Point(61, 185);
			this.cmbKType.Name = "cmbKType";
			this.cmbKType.Size = new System.Drawing.Size(121, 20);
			this.cmbKType.TabIndex = 20;
			// 
			// lblKType
			// 
			this.lblKType.AutoSize = true;
			this.lblKType.Location = new System.Drawing.Point(20, 189);
			this.lblKType.Name = "lblKType";
			this.lblKType.Size = new System.Drawing.Size(35, 12);
			this.lblKType.TabIndex = 19;
			this.lblKType.Text = "周期";
			// 
			// frmDrawDownDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(446, 272);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmDrawDownDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "回撤设置";
			this.Load += new System.EventHandler(this.frmDrawDownDialog_Load);
			this.tabControl.ResumeLayout(false);
			this.tabBasic.ResumeLayout(false);
			this.tabBasic.PerformLayout();
			this.tabColor.ResumeLayout(false);
			this.tabColor.PerformLayout();
			this.tabHist.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabBasic;
		private System.Windows.Forms.ComboBox cmbTargetData;
		private System.Windows.Forms.Label lblTargetData;
		private System.Windows.Forms.TabPage tabColor;
		private System.Windows.Forms.Label lblCurve;
		private ColorComboBox colorCurve;
		private System.Windows.Forms.TextBox txtSellValue;
		private System.Windows.Forms.TextBox txtBuyValue;
		private System.Windows.Forms.TabPage tabHist;
		private Basics.HistChart histChart;
		private System.Windows.Forms.Label lblLowValue;
		private System.Windows.Forms.Label lblHighValue;
		private System.Windows.Forms.Button btnUseCurrent;
		private System.Windows.Forms.Button btnRecalculate;
		private System.Windows.Forms.TextBox txtDays;
		private System.Windows.Forms.Label lblDays;
		private Basics.ColorComboBox colorRedLine;
		private System.Windows.Forms.Label lblRedLine;
		private System.Windows.Forms.TextBox txtLongterm;
		private System.Windows.Forms.Label lblLongterm;
		private System.Windows.Forms.TextBox txtMidterm;
		private System.Windows.Forms.Label lblMidterm;
		private System.Windows.Forms.TextBox txtShortterm;
		private System.Windows.Forms.Label lblShortterm;
		private System.Windows.Forms.ComboBox cmbKType;
		private System.Windows.Forms.Label lblKType;
	}
}
