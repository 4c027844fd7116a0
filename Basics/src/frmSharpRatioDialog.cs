/*
 * A Windows Forms dialog for editing the parameters of a SharpRatio indicator. The caller must set
 * indicator before the form loads, because the Load handler reads it right away. Load copies the
 * indicator's values into the controls and draws a 100-bin histogram of its listData on the third
 * tab. OK parses the text boxes, sets IsParaChanged when period, source or colour differ, writes
 * every value back and closes with DialogResult.OK. Default resets only some controls and writes
 * nothing to the indicator.
 */
using myStockLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    /// <summary>
    /// 设置参数对话框
    /// </summary>
    public class frmSharpRatioDialog : Form
    {
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdDefault;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// The selected index is cast directly to TargetData, so the order of the six items must
        /// match the enum's order.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbTargetData;
        private System.Windows.Forms.Label lblTargetData;
        private System.Windows.Forms.TextBox txtDays;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblColor;
        private ColorComboBox colorComboBox1;
        private System.Windows.Forms.TabPage tabPage3;
        /// <summary>
        /// Shows the distribution of indicator.listData, filled once in the Load handler.
        /// </summary>
        private HistChart histChart1;
        private System.Windows.Forms.TextBox txtLongterm;
        private System.Windows.Forms.Label lblLongterm;
        private System.Windows.Forms.TextBox txtMidterm;
        private System.Windows.Forms.Label lblMidterm;
        private System.Windows.Forms.TextBox txtShortterm;
        private System.Windows.Forms.Label lblShortterm;
        /// <summary>
        /// The selected index is cast both ways to KType, so the eleven items must follow that
        /// enum's order.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbKType;
        private System.Windows.Forms.Label lblKType;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds three tabs (parameters, colour, histogram) and wires the three button clicks and
        /// the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSharpRatioDialog));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdDefault = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtLongterm = new System.Windows.Forms.TextBox();
            this.lblLongterm = new System.Windows.Forms.Label();
            this.txtMidterm = new System.Windows.Forms.TextBox();
            this.lblMidterm = new System.Windows.Forms.Label();
            this.txtShortterm = new System.Windows.Forms.TextBox();
            this.lblShortterm = new System.Windows.Forms.Label();
            this.cmbTargetData = new System.Windows.Forms.ComboBox();
            this.lblTargetData = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.colorComboBox1 = new ColorComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.histChart1 = new HistChart();
            this.cmbKType = new System.Windows.Forms.ComboBox();
            this.lblKType = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(274, 245);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(365, 245);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdDefault
            // 
            this.cmdDefault.Location = new System.Drawing.Point(12, 245);
            this.cmdDefault.Name = "cmdDefault";
            this.cmdDefault.Size = new System.Drawing.Size(75, 23);
            this.cmdDefault.TabIndex = 1;
            this.cmdDefault.Text = "";
            this.cmdDefault.UseVisualStyleBackColor = true;
            this.cmdDefault.Click += new System.EventHandler(this.cmdDefault_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 236);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmbKType);
            this.tabPage1.Controls.Add(this.lblKType);
            this.tabPage1.Controls.Add(this.txtLongterm);
            this.tabPage1.Controls.Add(this.lblLongterm);
            this.tabPage1.Controls.Add(this.txtMidterm);
            this.tabPage1.Controls.Add(this.lblMidterm);
            this.tabPage1.Controls.Add(this.txtShortterm);
            this.tabPage1.Controls.Add(this.lblShortterm);
            this.tabPage1.Controls.Add(this.cmbTargetData);
            this.tabPage1.Controls.Add(this.lblTargetData);
            this.tabPage1.Controls.Add(this.txtDays);
            this.tabPage1.Controls.Add(this.lblDays);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 211);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtLongterm
            // 
            this.txtLongterm.Location = new System.Drawing.Point(60, 129);
            this.txtLongterm.Name = "txtLongterm";
            this.txtLongterm.Size = new System.Drawing.Size(91, 21);
            this.txtLongterm.TabIndex = 11;
            this.txtLongterm.Text = "";
            // 
            // lblLongterm
            // 
            this.lblLongterm.AutoSize = true;
            this.lblLongterm.Location = new System.Drawing.Point(13, 132);
            this.lblLongterm.Name = "lblLongterm";
            this.lblLongterm.Size = new System.Drawing.Size(35, 12);
            this.lblLongterm.TabIndex = 9;
            this.lblLongterm.Text = "";
            // 
            // txtMidterm
            // 
            this.txtMidterm.Location = new System.Drawing.Point(60, 102);
            this.txtMidterm.Name = "txtMidterm";
            this.txtMidterm.Size = new System.Drawing.Size(91, 21);
            this.txtMidterm.TabIndex = 13;
            this.txtMidterm.Text = "";
            // 
            // lblMidterm
            // 
            this.lblMidterm.AutoSize = true;
            this.lblMidterm.Location = new System.Drawing.Point(13, 105);
            this.lblMidterm.Name = "lblMidterm";
            this.lblMidterm.Size = new System.Drawing.Size(35, 12);
            this.lblMidterm.TabIndex = 8;
            this.lblMidterm.Text = "";
            // 
            // txtShortterm
            // 
            this.txtShortterm.Location = new System.Drawing.Point(60, 75);
            this.txtShortterm.Name = "txtShortterm";
            this.txtShortterm.Size = new System.Drawing.Size(91, 21);
            this.txtShortterm.TabIndex = 12;
            this.txtShortterm.Text = "";
            // 
            // lblShortterm
            // 
            this.lblShortterm.AutoSize = true;
            this.lblShortterm.Location = new System.Drawing.Point(13, 78);
            this.lblShortterm.Name = "lblShortterm";
            this.lblShortterm.Size = new System.Drawing.Size(35, 12);
            this.lblShortterm.TabIndex = 10;
            this.lblShortterm.Text = "";
            // 
            // cmbTargetData
            // 
            this.cmbTargetData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTargetData.FormattingEnabled = true;
            this.cmbTargetData.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            ""});
            this.cmbTargetData.Location = new System.Drawing.Point(275, 126);
            this.cmbTargetData.Name = "cmbTargetData";
            this.cmbTargetData.Size = new System.Drawing.Size(121, 20);
            this.cmbTargetData.TabIndex = 2;
            // 
            // lblTargetData
            // 
            this.lblTargetData.AutoSize = true;
            this.lblTargetData.Location = new System.Drawing.Point(222, 129);
            this.lblTargetData.Name = "lblTargetData";
            this.lblTargetData.Size = new System.Drawing.Size(47, 12);
            this.lblTargetData.TabIndex = 0;
            this.lblTargetData.Text = "";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(60, 15);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(91, 21);
            this.txtDays.TabIndex = 1;
            this.txtDays.Text = "";
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(13, 18);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(35, 12);
            this.lblDays.TabIndex = 0;
            this.lblDays.Text = "";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.colorComboBox1);
            this.tabPage2.Controls.Add(this.lblColor);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 211);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // colorComboBox1
            // 
            this.colorComboBox1.Extended = true;
            this.colorComboBox1.Location = new System.Drawing.Point(72, 32);
            this.colorComboBox1.Name = "colorComboBox1";
            this.colorComboBox1.SelectedColor = System.Drawing.Color.Cyan;
            this.colorComboBox1.Size = new System.Drawing.Size(87, 26);
            this.colorComboBox1.TabIndex = 2;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(33, 37);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(35, 12);
            this.lblColor.TabIndex = 1;
            this.lblColor.Text = "";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.histChart1);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(420, 211);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // histChart1
            // 
            this.histChart1.BackColor = System.Drawing.Color.Black;
            this.histChart1.Location = new System.Drawing.Point(3, 3);
            this.histChart1.Name = "histChart1";
            this.histChart1.Size = new System.Drawing.Size(414, 205);
            this.histChart1.TabIndex = 3;
            // 
            // cmbKType
            // 
            this.cmbKType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKType.FormattingEnabled = true;
            this.cmbKType.Items.AddRange(new object[] {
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
            this.cmbKType.Location = new System.Drawing.Point(60, 185);
            this.cmbKType.Name = "cmbKType";
            this.cmbKType.Size = new System.Drawing.Size(121, 20);
            this.cmbKType.TabIndex = 15;
            // 
            // lblKType
            // 
            this.lblKType.AutoSize = true;
            this.lblKType.Location = new System.Drawing.Point(19, 189);
            this.lblKType.Name = "lblKType";
            this.lblKType.Size = new System.Drawing.Size(35, 12);
            this.lblKType.TabIndex = 14;
            this.lblKType.Text = "";
            // 
            // frmSharpRatioDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 272);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdDefault);
            this.Controls.Add(this.cmdCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSharpRatioDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmMACDDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 创建窗口
        /// </summary>
        public frmSharpRatioDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 指标实例
        /// </summary>
        public SharpRatio indicator;
        /// <summary>
        /// The comparison runs before the assignments below, so it sees the old values. Only
        /// period, source series and colour are compared, as the term lengths and bar period
        /// don't enter the calculation. If any numeric field does not parse, nothing is written
        /// and the dialog stays open.
        /// </summary>
        void cmdOK_Click(System.Object sender, System.EventArgs e)
        {
            // Because nDays is a ushort, inputs such as "-1" or "70000" fail to parse and are
            // rejected.
            ushort nDays;
            int longterm, midterm, shortterm;
            // The || chain stops at the first failed parse, and the return comes before any
            // indicator field is written.
            if (!ushort.TryParse(txtDays.Text, out nDays) ||
                !int.TryParse(txtLongterm.Text, out longterm) ||
                !int.TryParse(txtMidterm.Text, out midterm) ||
                !int.TryParse(txtShortterm.Text, out shortterm))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }

            // 如果指标参数发生改变
            if (indicator.nDays != nDays || 
                indicator.targetData != (TargetData)cmbTargetData.SelectedIndex || 
                indicator.pen1.Color != colorComboBox1.SelectedColor)
                indicator.IsParaChanged = true;

            // 设置指标所有参数
            indicator.nDays = nDays;
            indicator.targetData = (TargetData)cmbTargetData.SelectedIndex;
            indicator.pen1.Color = colorComboBox1.SelectedColor; 

            // The term values were parsed above, before anything was written to the indicator.
            indicator.Longterm = longterm;
            indicator.Midterm = midterm;
            indicator.Shortterm = shortterm;
            // The bar type is saved, but a change to it alone does not set IsParaChanged.
            indicator.ktype = (KType)cmbKType.SelectedIndex;
            // Setting DialogResult closes a modal dialog and makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
        }
        void cmdCancel_Click(System.Object sender, System.EventArgs e)
        {
            // Cancel writes nothing back, but IsParaChanged has already been cleared by Load.
            this.DialogResult = DialogResult.Cancel;
        }
        void frmMACDDialog_Load(System.Object sender, System.EventArgs e)
        {
            // Clearing the flag here means it reflects only edits confirmed in this session.
            indicator.IsParaChanged = false;

            this.txtDays.Text = indicator.nDays.ToString();
            this.cmbTargetData.SelectedIndex = (int)indicator.targetData;
            this.colorComboBox1.SelectedColor = indicator.pen1.Color;
            this.colorComboBox1.Refresh();
            
            // With no data, Hist is not called and the chart keeps its black background.
            if (indicator.listData.Count > 0)
            {
                double minvalue = 0;
                double maxvalue = 0;
                // Asks for 100 bins; minvalue and maxvalue come back by ref as the range the bins
                // cover, which the chart uses for its axis.
                double[] hist = Tool.Hist(indicator.listData, 100, ref minvalue, ref maxvalue);
                this.histChart1.hist = hist;
                this.histChart1.minvalue = minvalue;
                this.histChart1.maxvalue = maxvalue;
                this.histChart1.Draw();
            }

            this.txtLongterm.Text = indicator.Longterm.ToString();
            this.txtMidterm.Text = indicator.Midterm.ToString();
            this.txtShortterm.Text = indicator.Shortterm.ToString();
            // SelectedIndex throws ArgumentOutOfRangeException unless ktype lies between 0 and 10.
            this.cmbKType.SelectedIndex = (int)indicator.ktype;
        }
        void cmdDefault_Click(System.Object sender, System.EventArgs e)
        {
            // Defaults: period 250, first source item, YellowGreen. Term lengths and bar type keep
            // their current text.
            txtDays.Text = "250";
            cmbTargetData.SelectedIndex = 0;
            colorComboBox1.SelectedColor = Color.YellowGreen;
            colorComboBox1.Refresh();
        }
    }
}
