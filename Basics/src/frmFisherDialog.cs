/*
 * A WinForms dialog that edits a shared Fisher indicator object in place. On Load it copies the
 * indicator's settings into the controls. If the indicator already holds computed values, it also
 * draws a 100-bin histogram of them. Apply parses every text box, writes the results back and
 * closes with OK, while Update closes with Cancel. AutoSearch recalculates with the typed period
 * and data source, then redraws the histogram. Histogram copies the values at positions marked on
 * the chart into the threshold boxes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;



namespace Basics
{
	public class frmFisherDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonUpdate;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonDefault;
		private System.Windows.Forms.TabControl PageSwitch;
		private System.Windows.Forms.TabPage TabParameter;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPenWidth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabPage TabColor;
		private System.Windows.Forms.Label label4;
		private ColorComboBox colorComBox;
		private System.Windows.Forms.TextBox textBoxSellValue;
		private System.Windows.Forms.TextBox textBoxBuyValue;
		private System.Windows.Forms.TabPage TabStatistic;
		private HistChart histchart;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonAutoParameter;
		private System.Windows.Forms.Button buttonStat;
		private System.Windows.Forms.TextBox textBoxLongterm;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxMidterm;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxShortterm;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox comboBoxKtype;
		private System.Windows.Forms.Label label8;
		
		/// <summary>
		/// The caller must set this before the form loads, because Load dereferences it at once;
		/// every handler reads and writes this object directly.
		/// </summary>
		public Fisher indicator;
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose (disposing);
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFisherDialog));
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.PageSwitch = new System.Windows.Forms.TabControl();
			this.TabParameter = new System.Windows.Forms.TabPage();
			this.textBoxLongterm = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxMidterm = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxShortterm = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.buttonAutoParameter = new System.Windows.Forms.Button();
			this.buttonStat = new System.Windows.Forms.Button();
			this.textBoxSellValue = new System.Windows.Forms.TextBox();
			this.textBoxBuyValue = new System.Windows.Forms.TextBox();
			this.textBoxPenWidth = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxKtype = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.TabColor = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.colorComBox = new ColorComboBox();
			this.TabStatistic = new System.Windows.Forms.TabPage();
			this.histchart = new HistChart();
			this.PageSwitch.SuspendLayout();
			this.TabParameter.SuspendLayout();
			this.TabColor.SuspendLayout();
			this.TabStatistic.SuspendLayout();
			this.SuspendLayout();
			this.buttonUpdate.Location = new System.Drawing.Point(274, 245);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(75, 23);
			this.buttonUpdate.TabIndex = 1;
			this.buttonUpdate.Text = "Update";
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			this.buttonApply.Location = new System.Drawing.Point(365, 245);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(75, 23);
			this.buttonApply.TabIndex = 1;
			this.buttonApply.Text = "Apply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			this.buttonDefault.Location = new System.Drawing.Point(12, 245);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(75, 23);
			this.buttonDefault.TabIndex = 1;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.UseVisualStyleBackColor = true;
			this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
			this.PageSwitch.Controls.Add(this.TabParameter);
			this.PageSwitch.Controls.Add(this.TabColor);
			this.PageSwitch.Controls.Add(this.TabStatistic);
			this.PageSwitch.Location = new System.Drawing.Point(11, 3);
			this.PageSwitch.Name = "PageSwitch";
			this.PageSwitch.SelectedIndex = 0;
			this.PageSwitch.Size = new System.Drawing.Size(428, 236);
			this.PageSwitch.TabIndex = 2;
			this.TabParameter.Controls.Add(this.comboBoxKtype);
			this.TabParameter.Controls.Add(this.label8);
			this.TabParameter.Controls.Add(this.textBoxLongterm);
			this.TabParameter.Controls.Add(this.label7);
			this.TabParameter.Controls.Add(this.textBoxMidterm);
			this.TabParameter.Controls.Add(this.label9);
			this.TabParameter.Controls.Add(this.textBoxShortterm);
			this.TabParameter.Controls.Add(this.label5);
			this.TabParameter.Controls.Add(this.label3);
			this.TabParameter.Controls.Add(this.label6);
			this.TabParameter.Controls.Add(this.comboBox1);
			this.TabParameter.Controls.Add(this.buttonAutoParameter);
			this.TabParameter.Controls.Add(this.buttonStat);
			this.TabParameter.Controls.Add(this.label2);
			this.TabParameter.Controls.Add(this.textBoxSellValue);
			this.TabParameter.Controls.Add(this.textBoxBuyValue);
			this.TabParameter.Controls.Add(this.textBoxPenWidth);
			this.TabParameter.Controls.Add(this.label1);
			this.TabParameter.Location = new System.Drawing.Point(4, 21);
			this.TabParameter.Name = "TabParameter";
			this.TabParameter.Padding = new System.Windows.Forms.Padding(3);
			this.TabParameter.Size = new System.Drawing.Size(420, 211);
			this.TabParameter.TabIndex = 0;
			this.TabParameter.Text = "Parameter";
			this.TabParameter.UseVisualStyleBackColor = true;
			this.textBoxLongterm.Location = new System.Drawing.Point(59, 148);
			this.textBoxLongterm.Name = "textBoxLongterm";
			this.textBoxLongterm.Size = new System.Drawing.Size(91, 21);
			this.textBoxLongterm.TabIndex = 13;
			this.textBoxLongterm.Text = "110";
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 151);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(35, 12);
			this.label7.TabIndex = 11;
			this.label7.Text = "Long";
			this.textBoxMidterm.Location = new System.Drawing.Point(59, 121);
			this.textBoxMidterm.Name = "textBoxMidterm";
			this.textBoxMidterm.Size = new System.Drawing.Size(91, 21);
			this.textBoxMidterm.TabIndex = 15;
			this.textBoxMidterm.Text = "60";
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(12, 124);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(35, 12);
			this.label9.TabIndex = 10;
			this.label9.Text = "Mid";
			this.textBoxShortterm.Location = new System.Drawing.Point(59, 94);
			this.textBoxShortterm.Name = "textBoxShortterm";
			this.textBoxShortterm.Size = new System.Drawing.Size(91, 21);
			this.textBoxShortterm.TabIndex = 14;
			this.textBoxShortterm.Text = "30";
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(35, 12);
			this.label5.TabIndex = 12;
			this.label5.Text = "Short";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(186, 53);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(113, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "(Sell) Overbought";
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(186, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(113, 12);
			this.label6.TabIndex = 8;
			this.label6.Text = "(Buy) Oversold";
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Items.AddRange(new object[] {
			"Close",
			"Open",
			"High",
			"Low",
			"MedianPriceHL",
			"TypicalPriceHLC",
			"Volume"});
			this.comboBox1.Location = new System.Drawing.Point(275, 133);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(121, 20);
			this.comboBox1.TabIndex = 2;
			this.buttonAutoParameter.Location = new System.Drawing.Point(59, 54);
			this.buttonAutoParameter.Name = "buttonAutoParameter";
			this.buttonAutoParameter.Size = new System.Drawing.Size(91, 23);
			this.buttonAutoParameter.TabIndex = 1;
			this.buttonAutoParameter.Text = "AutoSearch";
			this.buttonAutoParameter.UseVisualStyleBackColor = true;
			this.buttonAutoParameter.Click += new System.EventHandler(this.buttonAutoParameter_Click);
			this.buttonStat.Location = new System.Drawing.Point(305, 75);
			this.buttonStat.Name = "buttonStat";
			this.buttonStat.Size = new System.Drawing.Size(91, 23);
			this.buttonStat.TabIndex = 1;
			this.buttonStat.Text = "Histogram";
			this.buttonStat.UseVisualStyleBackColor = true;
			this.buttonStat.Click += new System.EventHandler(this.buttonStat_Click);
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(198, 136);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "Data";
			this.textBoxSellValue.Location = new System.Drawing.Point(305, 48);
			this.textBoxSellValue.Name = "textBoxSellValue";
			this.textBoxSellValue.Size = new System.Drawing.Size(91, 21);
			this.textBoxSellValue.TabIndex = 1;
			this.textBoxSellValue.Text = "1.5";
			this.textBoxBuyValue.Location = new System.Drawing.Point(305, 21);
			this.textBoxBuyValue.Name = "textBoxBuyValue";
			this.textBoxBuyValue.Size = new System.Drawing.Size(91, 21);
			this.textBoxBuyValue.TabIndex = 1;
			this.textBoxBuyValue.Text = "-1.5";
			this.textBoxPenWidth.Location = new System.Drawing.Point(59, 27);
			this.textBoxPenWidth.Name = "textBoxPenWidth";
			this.textBoxPenWidth.Size = new System.Drawing.Size(91, 21);
			this.textBoxPenWidth.TabIndex = 1;
			this.textBoxPenWidth.Text = "14";
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "Period";
			this.TabColor.Controls.Add(this.colorComBox);
			this.TabColor.Controls.Add(this.label4);
			this.TabColor.Location = new System.Drawing.Point(4, 21);
			this.TabColor.Name = "TabColor";
			this.TabColor.Padding = new System.Windows.Forms.Padding(3);
			this.TabColor.Size = new System.Drawing.Size(420, 211);
			this.TabColor.TabIndex = 1;
			this.TabColor.Text = "Pen Color";
			this.TabColor.UseVisualStyleBackColor = true;
			this.colorComBox.Extended = true;
			this.colorComBox.Location = new System.Drawing.Point(72, 32);
			this.colorComBox.Name = "colorComBox";
			this.colorComBox.SelectedColor = System.Drawing.Color.Cyan;
			this.colorComBox.Size = new System.Drawing.Size(87, 26);
			this.colorComBox.TabIndex = 2;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(31, 39);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(35, 12);
			this.label4.TabIndex = 1;
			this.label4.Text = "Color";
			this.TabStatistic.Controls.Add(this.histchart);
			this.TabStatistic.Location = new System.Drawing.Point(4, 21);
			this.TabStatistic.Name = "TabStatistic";
			this.TabStatistic.Size = new System.Drawing.Size(420, 211);
			this.TabStatistic.TabIndex = 2;
			this.TabStatistic.Text = "Stat";
			this.TabStatistic.UseVisualStyleBackColor = true;
			this.histchart.BackColor = System.Drawing.Color.Black;
			this.histchart.Location = new System.Drawing.Point(3, 3);
			this.histchart.Name = "histchart";
			this.histchart.Size = new System.Drawing.Size(414, 205);
			this.histchart.TabIndex = 0;
			this.comboBoxKtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKtype.FormattingEnabled = true;
			this.comboBoxKtype.Items.AddRange(new object[] {
			"1min",
			"5min",
			"15min",
			"30min",
			"60min",
			"Day",
			"Week",
			"Month",
			"Quarter",
			"Year",
			"Tick"});
			this.comboBoxKtype.Location = new System.Drawing.Point(59, 186);
			this.comboBoxKtype.Name = "comboBoxKtype";
			this.comboBoxKtype.Size = new System.Drawing.Size(121, 20);
			this.comboBoxKtype.TabIndex = 17;
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(18, 190);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(35, 12);
			this.label8.TabIndex = 16;
			this.label8.Text = "Ktype";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(446, 272);
			this.Controls.Add(this.PageSwitch);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.buttonUpdate);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmFisherDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fisher";
			this.Load += new System.EventHandler(this.frmFisherDialog_Load);
			this.PageSwitch.ResumeLayout(false);
			this.TabParameter.ResumeLayout(false);
			this.TabParameter.PerformLayout();
			this.TabColor.ResumeLayout(false);
			this.TabColor.PerformLayout();
			this.TabStatistic.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.ComponentModel.IContainer components = null;
		
		private void buttonUpdate_Click(object sender, EventArgs e)
		{
			// Closes with Cancel and writes nothing back, though anything AutoSearch already
			// stored stays in the indicator.
			this.DialogResult = DialogResult.Cancel;
		}
		
		private void buttonApply_Click(object sender, EventArgs e)
		{
			// Only period, data source, colour and the two thresholds set IsParaChanged. Changes
			// to the terms or Ktype are saved below without setting it. Text that fails to parse
			// keeps the dialog open, before any field is assigned.
			ushort days;
			double buy, sell;
			int longterm, midterm, shortterm;
			if(!ushort.TryParse(textBoxPenWidth.Text, out days) || !double.TryParse(textBoxBuyValue.Text, out buy) || !double.TryParse(textBoxSellValue.Text, out sell)
				|| !int.TryParse(textBoxLongterm.Text, out longterm) || !int.TryParse(textBoxMidterm.Text, out midterm) || !int.TryParse(textBoxShortterm.Text, out shortterm))
			{
				MessageBox.Show("请输入有效的数字。");
				return;
			}
			// The comparison runs before the assignments below so it sees the old values; for
			// example, keeping period 14 but picking another colour still sets the flag.
			if((indicator.nDays != days) ||
			   ((int)indicator.targetData != comboBox1.SelectedIndex) ||
			   (indicator.pen1.Color != colorComBox.SelectedColor) ||
			   (indicator.buyvalue != buy) ||
			   (indicator.sellvalue != sell)
			   )
			{
				indicator.IsParaChanged = true;
			}
			indicator.nDays = days;
			// The combo's item index is cast straight to TargetData, so the item order must match
			// that enum's numbering; the Load handler relies on the same mapping in reverse.
			indicator.targetData = (Basics.TargetData)comboBox1.SelectedIndex;
			indicator.pen1.Color = colorComBox.SelectedColor;

			indicator.buyvalue = buy;
			indicator.sellvalue = sell;
			
			indicator.Longterm = longterm;
			indicator.Midterm = midterm;
			indicator.Shortterm = shortterm;
			
			// As with the data source, the eleven Ktype items must stay in the same order as the
			// KType values.
			indicator.ktype = (myStockLib.KType)comboBoxKtype.SelectedIndex ;
			
			this.DialogResult = DialogResult.OK;
			
		}
		
		private void frmFisherDialog_Load(object sender, EventArgs e)
		{
			// Cleared on every open, so the flag only reflects an Apply made during this showing
			// of the dialog.
			indicator.IsParaChanged = false;
			textBoxBuyValue.Text = indicator.buyvalue.ToString();
			textBoxSellValue.Text = indicator.sellvalue.ToString();
			textBoxPenWidth.Text = indicator.nDays.ToString();
			
			comboBox1.SelectedIndex = (int)indicator.targetData;
			colorComBox.SelectedColor = indicator.pen1.Color;
			colorComBox.Refresh();
			// With no computed values, the chart is left as it was and the threshold picker has
			// nothing new to read.
			if(indicator.listFisher.Count > 0)
			{
				double minvalue = 0;
				double maxvalue = 0;
				// Sorts the values into 100 bins and returns the range they cover through the two
				// ref arguments, which the chart needs to map a position to a value.
				double[] xxx = Tool.Hist(indicator.listFisher, 100, ref minvalue, ref maxvalue);
				histchart.hist = xxx;
				histchart.minvalue = minvalue;
				histchart.maxvalue = maxvalue;
				histchart.Draw();
			}

			textBoxLongterm.Text = indicator.Longterm.ToString();
			textBoxMidterm.Text = indicator.Midterm.ToString();
			textBoxShortterm.Text = indicator.Shortterm.ToString();			
			
			comboBoxKtype.SelectedIndex = (int)indicator.ktype;
			
		}
		
		void buttonDefault_Click(object sender, EventArgs e)
		{
			// Only period, thresholds, data source and colour are reset; the three terms and Ktype
			// keep their text, and nothing reaches the indicator until Apply.
			textBoxPenWidth.Text = "100";
			textBoxBuyValue.Text = "-0.8";
			textBoxSellValue.Text = "0.8";
			
			comboBox1.SelectedIndex = 0;
			colorComBox.SelectedColor = System.Drawing.Color.YellowGreen;
			colorComBox.Refresh();
		}
		
		void buttonStat_Click(object sender, EventArgs e)
		{
			if(histchart.hist.Length == 0)
				return;
			
			// A zero position is skipped and leaves its box unchanged. The low marker fills the
			// sell box and the high marker fills the buy box.
			if(histchart.lowPos != 0)
			{
				textBoxSellValue.Text = histchart.GetValueAtPos(histchart.lowPos).ToString();;
			}
			
			
			if(histchart.HighPos != 0)
			{
				textBoxBuyValue.Text = histchart.GetValueAtPos(histchart.HighPos).ToString();;
			}

		}
		
		void buttonAutoParameter_Click(object sender, EventArgs e)
		{
			// The button stays disabled while CalculateALL runs and is enabled again at the end.
			buttonAutoParameter.Enabled = false;
			
			// These two settings go into the indicator at once, so they persist even if the dialog
			// is then closed with Update.
			indicator.nDays = ushort.Parse(textBoxPenWidth.Text);
			indicator.targetData = (Basics.TargetData)comboBox1.SelectedIndex;
			indicator.CalculateALL();
			
			if(indicator.listFisher.Count > 0)
			{
				double minvalue = 0;
				double maxvalue = 0;
				double[] xxx = Tool.Hist(indicator.listFisher, 100, ref minvalue, ref maxvalue);
				histchart.hist = xxx;
				histchart.minvalue = minvalue;
				histchart.maxvalue = maxvalue;
				histchart.Draw();
			}
			
			buttonAutoParameter.Enabled = true;
		}
		
		public frmFisherDialog()
		{
			InitializeComponent();
		}
	}

}
