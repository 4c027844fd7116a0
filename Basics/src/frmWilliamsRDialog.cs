/*
 * Modal dialog that edits a WilliamsR indicator's two periods, buy and sell levels, pen colors and
 * ktype. On load it copies the indicator's values into the controls and draws a histogram of
 * listWillR. On OK it parses the text boxes, sets IsParaChanged if any period, level or color
 * differs, then writes everything back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Basics
{
    public class frmWilliamsRDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the dialog is shown, because the Load handler reads it straight away.
        /// </summary>
        public WilliamsR indicator;

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing">是否处置托管资源为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btn1 is wired to button2_Click, which cancels, and btn0 to button1_Click, which applies;
        /// cmbKtype's index is cast straight to KType, so its items must stay in the enum's order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWilliamsRDialog));
            this.btn1 = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtSellValue = new System.Windows.Forms.TextBox();
            this.lblSellValue = new System.Windows.Forms.Label();
            this.txtBuyValue = new System.Windows.Forms.TextBox();
            this.lblBuyValue = new System.Windows.Forms.Label();
            this.txtM2 = new System.Windows.Forms.TextBox();
            this.lblPara2 = new System.Windows.Forms.Label();
            this.txtM1 = new System.Windows.Forms.TextBox();
            this.lblPara1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ccblPen2 = new ColorComboBox();
            this.lblpen2 = new System.Windows.Forms.Label();
            this.lblpen1 = new System.Windows.Forms.Label();
            this.ccblPen1 = new ColorComboBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.histChart1 = new HistChart();
            this.cmbKtype = new System.Windows.Forms.ComboBox();
            this.lblKtype = new System.Windows.Forms.Label();

            this.tab1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(274, 245);
            this.btn1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37414);
            this.btn1.Size = new System.Drawing.Size(75, 23);
            this.btn1.TabIndex = 1;
            this.btn1.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37434);
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.button2_Click);
            // 
            // btn0
            // 
            this.btn0.Location = new System.Drawing.Point(365, 245);
            this.btn0.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37442);
            this.btn0.Size = new System.Drawing.Size(75, 23);
            this.btn0.TabIndex = 1;
            this.btn0.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37454);
            this.btn0.UseVisualStyleBackColor = true;
            this.btn0.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(12, 245);
            this.btnReset.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37462);
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37480);
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.tabPage1);
            this.tab1.Controls.Add(this.tabPage2);
            this.tab1.Controls.Add(this.tabPage4);
            this.tab1.Location = new System.Drawing.Point(11, 3);
            this.tab1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37488);
            this.tab1.SelectedIndex = 0;
            this.tab1.Size = new System.Drawing.Size(428, 236);
            this.tab1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.cmbKtype);
            this.tabPage1.Controls.Add(this.lblKtype);
            this.tabPage1.Controls.Add(this.txtSellValue);
            this.tabPage1.Controls.Add(this.lblSellValue);
            this.tabPage1.Controls.Add(this.txtBuyValue);
            this.tabPage1.Controls.Add(this.lblBuyValue);
            this.tabPage1.Controls.Add(this.txtM2);
            this.tabPage1.Controls.Add(this.lblPara2);
            this.tabPage1.Controls.Add(this.txtM1);
            this.tabPage1.Controls.Add(this.lblPara1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37514);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 211);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37534);
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // txtSellValue
            // 
            this.txtSellValue.Location = new System.Drawing.Point(312, 47);
            this.txtSellValue.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37542);
            this.txtSellValue.Size = new System.Drawing.Size(91, 21);
            this.txtSellValue.TabIndex = 12;
            this.txtSellValue.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37568);
            // 
            // lblSellValue
            // 
            this.lblSellValue.AutoSize = true;
            this.lblSellValue.Location = new System.Drawing.Point(193, 50);
            this.lblSellValue.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37576);
            this.lblSellValue.Size = new System.Drawing.Size(113, 12);
            this.lblSellValue.TabIndex = 11;
            this.lblSellValue.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37592);
            // 
            // txtBuyValue
            // 
            this.txtBuyValue.Location = new System.Drawing.Point(312, 17);
            this.txtBuyValue.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37616);
            this.txtBuyValue.Size = new System.Drawing.Size(91, 21);
            this.txtBuyValue.TabIndex = 13;
            this.txtBuyValue.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37640);
            // 
            // lblBuyValue
            // 
            this.lblBuyValue.AutoSize = true;
            this.lblBuyValue.Location = new System.Drawing.Point(193, 20);
            this.lblBuyValue.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37648);
            this.lblBuyValue.Size = new System.Drawing.Size(113, 12);
            this.lblBuyValue.TabIndex = 10;
            this.lblBuyValue.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37664);
            // 
            // txtM2
            // 
            this.txtM2.Location = new System.Drawing.Point(63, 47);
            this.txtM2.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37688);
            this.txtM2.Size = new System.Drawing.Size(91, 21);
            this.txtM2.TabIndex = 1;
            this.txtM2.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37702);
            // 
            // lblPara2
            // 
            this.lblPara2.AutoSize = true;
            this.lblPara2.Location = new System.Drawing.Point(17, 50);
            this.lblPara2.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37708);
            this.lblPara2.Size = new System.Drawing.Size(35, 12);
            this.lblPara2.TabIndex = 0;
            this.lblPara2.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37724);
            // 
            // txtM1
            // 
            this.txtM1.Location = new System.Drawing.Point(63, 16);
            this.txtM1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37734);
            this.txtM1.Size = new System.Drawing.Size(91, 21);
            this.txtM1.TabIndex = 1;
            this.txtM1.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37748);
            // 
            // lblPara1
            // 
            this.lblPara1.AutoSize = true;
            this.lblPara1.Location = new System.Drawing.Point(17, 19);
            this.lblPara1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37756);
            this.lblPara1.Size = new System.Drawing.Size(35, 12);
            this.lblPara1.TabIndex = 0;
            this.lblPara1.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37772);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ccblPen2);
            this.tabPage2.Controls.Add(this.lblpen2);
            this.tabPage2.Controls.Add(this.lblpen1);
            this.tabPage2.Controls.Add(this.ccblPen1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37782);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 211);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37802);
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ccblPen2
            // 
            this.ccblPen2.Extended = true;
            this.ccblPen2.Location = new System.Drawing.Point(58, 52);
            this.ccblPen2.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37810);
            this.ccblPen2.SelectedColor = System.Drawing.Color.Cyan;
            this.ccblPen2.Size = new System.Drawing.Size(87, 26);
            this.ccblPen2.TabIndex = 2;
            // 
            // lblpen2
            // 
            this.lblpen2.AutoSize = true;
            this.lblpen2.Location = new System.Drawing.Point(13, 59);
            this.lblpen2.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37848);
            this.lblpen2.Size = new System.Drawing.Size(35, 12);
            this.lblpen2.TabIndex = 1;
            this.lblpen2.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37864);
            // 
            // lblpen1
            // 
            this.lblpen1.AutoSize = true;
            this.lblpen1.Location = new System.Drawing.Point(13, 27);
            this.lblpen1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37874);
            this.lblpen1.Size = new System.Drawing.Size(35, 12);
            this.lblpen1.TabIndex = 1;
            this.lblpen1.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37890);
            // 
            // ccblPen1
            // 
            this.ccblPen1.Extended = true;
            this.ccblPen1.Location = new System.Drawing.Point(58, 20);
            this.ccblPen1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37900);
            this.ccblPen1.SelectedColor = System.Drawing.Color.Cyan;
            this.ccblPen1.Size = new System.Drawing.Size(87, 26);
            this.ccblPen1.TabIndex = 2;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.histChart1);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37938);
            this.tabPage4.Size = new System.Drawing.Size(420, 211);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37958);
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // histChart1
            // 
            this.histChart1.BackColor = System.Drawing.Color.Black;
            this.histChart1.Location = new System.Drawing.Point(3, 3);
            this.histChart1.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37972);
            this.histChart1.Size = new System.Drawing.Size(414, 205);
            this.histChart1.TabIndex = 3;
            // 
            // cmbKtype
            // 
            this.cmbKtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKtype.FormattingEnabled = true;
            this.cmbKtype.Items.AddRange(new object[] {
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(37996),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38008),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38020),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38030),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38042),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38056),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38070),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38084),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38094),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38106),
            OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38120)});
            this.cmbKtype.Location = new System.Drawing.Point(63, 185);
            this.cmbKtype.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38130);
            this.cmbKtype.Size = new System.Drawing.Size(121, 20);
            this.cmbKtype.TabIndex = 15;
            // 
            // lblKtype
            // 
            this.lblKtype.AutoSize = true;
            this.lblKtype.Location = new System.Drawing.Point(22, 189);
            this.lblKtype.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38148);
            this.lblKtype.Size = new System.Drawing.Size(35, 12);
            this.lblKtype.TabIndex = 14;
            this.lblKtype.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38164);
            // 
            // frmWilliamsRDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 272);
            this.Controls.Add(this.tab1);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btn1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38174))));
            this.Name = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38198);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = OkbUZuq9fBwS3r9NhH.Rn8hM8BqKD2xUlScDw.NbdF8hLit(38238);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmWilliamsRDialog()
        {
            InitializeComponent();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button1_Click(object sender, EventArgs e)
        {
            // The comparison has to run before the assignments below, or it would always see equal
            // values. Empty, non-numeric or out-of-range text (the periods must fit 0..65535)
            // keeps the dialog open, with nothing assigned.
            ushort m1, m2;
            double buy, sell;
            if (!ushort.TryParse(txtM1.Text, out m1) ||
                !ushort.TryParse(txtM2.Text, out m2) ||
                !double.TryParse(txtBuyValue.Text, out buy) ||
                !double.TryParse(txtSellValue.Text, out sell))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // Colors are compared by Color equality, so a named color and the same ARGB value can
            // count as different.
            if (indicator.WR1 != m1 ||
                indicator.WR2 != m2 ||
                indicator.pen1.Color != ccblPen1.SelectedColor ||
                indicator.pen2.Color != ccblPen2.SelectedColor ||
                indicator.buyValue != buy ||
                indicator.sellValue != sell 
                

                )
            {
                indicator.IsParaChanged = true;
            }

            indicator.WR1 = m1;
            indicator.WR2 = m2;
            indicator.buyValue = buy;
            indicator.sellValue = sell;
            indicator.pen1.Color = (ccblPen1.SelectedColor);
            indicator.pen2.Color = (ccblPen2.SelectedColor);
            // Assigned whatever its value, but a ktype-only change leaves IsParaChanged as it was.
            indicator.ktype = (myStockLib.KType)cmbKtype.SelectedIndex;

            // Setting DialogResult closes the modal form, and ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void button2_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_Load(object sender, EventArgs e)
        {
            // Cleared on every open, so the flag reflects only the OK press of this session.
            indicator.IsParaChanged = false;

            //  文本框控件
            txtM1.Text = indicator.WR1.ToString();
            txtM2.Text = indicator.WR2.ToString();
            txtSellValue.Text = indicator.sellValue.ToString() ;
            txtBuyValue.Text = indicator.buyValue.ToString() ;

            ccblPen1.SelectedColor = indicator.pen1.Color;
            ccblPen2.SelectedColor = indicator.pen2.Color;

            // Refresh repaints the color boxes so the newly set colors show.
            ccblPen1.Refresh();
            ccblPen2.Refresh();

            // With an empty list the chart is left undrawn; otherwise 100 bins are built and
            // Tool.Hist returns the data's range through xmin and xmax.
            if (indicator.listWillR.Count > 0)
            {
                double xmin = 0;
                double xmax = 0;
                double[] hist = Tool.Hist(indicator.listWillR, 100, ref xmin, ref xmax);
                histChart1.hist = hist;
                histChart1.minvalue = xmin;
                histChart1.maxvalue = xmax;
                histChart1.Draw();
            }
            // Assumes the enum value lies within the combo's item range, or setting SelectedIndex
            // throws.
            cmbKtype.SelectedIndex = (int)indicator.ktype;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Only the controls are reset; the indicator changes only if OK is then pressed, and
            // ktype is left as selected.
            txtM1.Text = "35";
            txtM2.Text = "50";
            
            txtBuyValue.Text = "-10";
            txtSellValue.Text = "-60";
            ccblPen1.SelectedColor = Color.White;
            ccblPen2.SelectedColor = Color.Yellow;

            ccblPen1.Refresh();
            ccblPen2.Refresh();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabPage1_Click(object sender, EventArgs e)
        {
        }

        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Button btn0;
        private System.Windows.Forms.Button btnReset;

        private System.Windows.Forms.TabControl tab1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtM2;
        private System.Windows.Forms.Label lblPara2;
        private System.Windows.Forms.TextBox txtM1;
        private System.Windows.Forms.Label lblPara1;
        private System.Windows.Forms.TabPage tabPage2;
        private ColorComboBox ccblPen2;
        private System.Windows.Forms.Label lblpen2;
        private System.Windows.Forms.Label lblpen1;
        private ColorComboBox ccblPen1;
        private System.Windows.Forms.Label lblKtype;
        private System.Windows.Forms.ComboBox cmbKtype;
        private System.Windows.Forms.TabPage tabPage4;
        private HistChart histChart1;
        private System.Windows.Forms.TextBox txtBuyValue;
        private System.Windows.Forms.Label lblBuyValue;
        private System.Windows.Forms.TextBox txtSellValue;
        private System.Windows.Forms.Label lblSellValue;
    }
}
