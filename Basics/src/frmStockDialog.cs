using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    /// <summary>
    /// 股票分析参数设置对话框。
    /// </summary>
    public class frmStockDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.TabControl tabControl_Main;
        private System.Windows.Forms.TabPage tabPage_align;
        private System.Windows.Forms.TabPage tabPage_color;
        private ColorComboBox cbo_vol;
        private ColorComboBox cbo_k;
        private ColorComboBox cbo_ma2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private ColorComboBox cbo_ma3;
        private ColorComboBox cbo_ma1;
        private ColorComboBox cbo_ma5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private ColorComboBox combo_text;
        private ColorComboBox combo_cross;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboBox_mapPanAcceleration;
        private System.Windows.Forms.CheckBox checkBox_drawGrid;
        private System.Windows.Forms.ComboBox comboBoxStatK;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox checkBox_IsKeepUpate;
        private ColorComboBox cbo_align;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnColorGrey;
        private ColorComboBox cbo_freshLine;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnColorGreen;
        private System.Windows.Forms.Button btnColorYellow;
        private System.Windows.Forms.CheckBox checkBox_autoStartYJ;
        private System.Windows.Forms.CheckBox checkBox_AutoLine;
        /// <summary>
        /// Must be set before the dialog loads; Load and Apply dereference it. The settings
        /// themselves are static on Stock, and only the change flag lives on this instance.
        /// </summary>
        public Stock stock;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components container along with the form's controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStockDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.tabControl_Main = new System.Windows.Forms.TabControl();
            this.tabPage_align = new System.Windows.Forms.TabPage();
            this.checkBox_autoStartYJ = new System.Windows.Forms.CheckBox();
            this.checkBox_IsKeepUpate = new System.Windows.Forms.CheckBox();
            this.checkBox_drawGrid = new System.Windows.Forms.CheckBox();
            this.checkBox_AutoLine = new System.Windows.Forms.CheckBox();
            this.comboBoxStatK = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBox_mapPanAcceleration = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tabPage_color = new System.Windows.Forms.TabPage();
            this.btnColorYellow = new System.Windows.Forms.Button();
            this.btnColorGreen = new System.Windows.Forms.Button();
            this.cbo_align = new Basics.ColorComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btnColorGrey = new System.Windows.Forms.Button();
            this.cbo_freshLine = new Basics.ColorComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.combo_cross = new Basics.ColorComboBox();
            this.combo_text = new Basics.ColorComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cbo_vol = new Basics.ColorComboBox();
            this.cbo_k = new Basics.ColorComboBox();
            this.cbo_ma2 = new Basics.ColorComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.cbo_ma3 = new Basics.ColorComboBox();
            this.cbo_ma1 = new Basics.ColorComboBox();
            this.cbo_ma5 = new Basics.ColorComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabControl_Main.SuspendLayout();
            this.tabPage_align.SuspendLayout();
            this.tabPage_color.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(270, 305);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(361, 305);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "应用";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(159, 8);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(115, 23);
            this.btnDefault.TabIndex = 1;
            this.btnDefault.Text = "<-- 恢复至默认设置 -->";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // tabControl_Main
            // 
            this.tabControl_Main.Controls.Add(this.tabPage_align);
            this.tabControl_Main.Controls.Add(this.tabPage_color);
            this.tabControl_Main.Location = new System.Drawing.Point(11, 3);
            this.tabControl_Main.Name = "tabControl_Main";
            this.tabControl_Main.SelectedIndex = 0;
            this.tabControl_Main.Size = new System.Drawing.Size(428, 300);
            this.tabControl_Main.TabIndex = 2;
            // 
            // tabPage_align
            // 
            this.tabPage_align.Controls.Add(this.checkBox_autoStartYJ);
            this.tabPage_align.Controls.Add(this.checkBox_IsKeepUpate);
            this.tabPage_align.Controls.Add(this.checkBox_AutoLine);
            this.tabPage_align.Controls.Add(this.checkBox_drawGrid);
            this.tabPage_align.Controls.Add(this.comboBoxStatK);
            this.tabPage_align.Controls.Add(this.label14);
            this.tabPage_align.Controls.Add(this.comboBox_mapPanAcceleration);
            this.tabPage_align.Controls.Add(this.label15);
            this.tabPage_align.Location = new System.Drawing.Point(4, 21);
            this.tabPage_align.Name = "tabPage_align";
            this.tabPage_align.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_align.Size = new System.Drawing.Size(420, 275);
            this.tabPage_align.TabIndex = 0;
            this.tabPage_align.Text = "参数";
            this.tabPage_align.UseVisualStyleBackColor = true;
            // 
            // checkBox_autoStartYJ
            // 
            this.checkBox_autoStartYJ.AutoSize = true;
            this.checkBox_autoStartYJ.Location = new System.Drawing.Point(6, 253);
            this.checkBox_autoStartYJ.Name = "checkBox_autoStartYJ";
            this.checkBox_autoStartYJ.Size = new System.Drawing.Size(156, 16);
            this.checkBox_autoStartYJ.TabIndex = 4;
            this.checkBox_autoStartYJ.Text = "启动时自动进入适中模式";
            this.checkBox_autoStartYJ.UseVisualStyleBackColor = true;
            // 
            // checkBox_IsKeepUpate
            // 
            this.checkBox_IsKeepUpate.AutoSize = true;
            this.checkBox_IsKeepUpate.Location = new System.Drawing.Point(315, 160);
            this.checkBox_IsKeepUpate.Name = "checkBox_IsKeepUpate";
            this.checkBox_IsKeepUpate.Size = new System.Drawing.Size(96, 16);
            this.checkBox_IsKeepUpate.TabIndex = 4;
            this.checkBox_IsKeepUpate.Text = "开机自动启动";
            this.checkBox_IsKeepUpate.UseVisualStyleBackColor = true;
            this.checkBox_IsKeepUpate.CheckedChanged += new System.EventHandler(this.checkBox_IsKeepUpate_CheckedChanged);
            // 
            // checkBox_drawGrid
            // 
            this.checkBox_drawGrid.AutoSize = true;
            this.checkBox_drawGrid.Location = new System.Drawing.Point(315, 47);
            this.checkBox_drawGrid.Name = "checkBox_drawGrid";
            this.checkBox_drawGrid.Size = new System.Drawing.Size(72, 16);
            this.checkBox_drawGrid.TabIndex = 4;
            this.checkBox_drawGrid.Text = "带网格线";
            this.checkBox_drawGrid.UseVisualStyleBackColor = true;
            // 
            // checkBox_AutoLine
            // 
            this.checkBox_AutoLine.AutoSize = true;
            this.checkBox_AutoLine.Location = new System.Drawing.Point(315, 76);
            this.checkBox_AutoLine.Name = "checkBox_AutoLine";
            this.checkBox_AutoLine.Size = new System.Drawing.Size(108, 16);
            this.checkBox_AutoLine.TabIndex = 4;
            this.checkBox_AutoLine.Text = "自动画线";
            this.checkBox_AutoLine.UseVisualStyleBackColor = true;
            // 
            // comboBoxStatK
            // 
            this.comboBoxStatK.FormattingEnabled = true;
            this.comboBoxStatK.Items.AddRange(new object[] {
            "1.00",
            "2.00",
            "3.00"});
            this.comboBoxStatK.Location = new System.Drawing.Point(315, 119);
            this.comboBoxStatK.Name = "comboBoxStatK";
            this.comboBoxStatK.Size = new System.Drawing.Size(99, 20);
            this.comboBoxStatK.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(238, 122);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "时间价格比";
            // 
            // comboBox_mapPanAcceleration
            // 
            this.comboBox_mapPanAcceleration.FormattingEnabled = true;
            this.comboBox_mapPanAcceleration.Items.AddRange(new object[] {
            "1.00",
            "1.20",
            "1.50",
            "2.00"});
            this.comboBox_mapPanAcceleration.Location = new System.Drawing.Point(315, 6);
            this.comboBox_mapPanAcceleration.Name = "comboBox_mapPanAcceleration";
            this.comboBox_mapPanAcceleration.Size = new System.Drawing.Size(99, 20);
            this.comboBox_mapPanAcceleration.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(202, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(107, 12);
            this.label15.TabIndex = 1;
            this.label15.Text = "鼠标拖动图形速度";
            // 
            // tabPage_color
            // 
            this.tabPage_color.Controls.Add(this.cbo_align);
            this.tabPage_color.Controls.Add(this.cbo_freshLine);
            this.tabPage_color.Controls.Add(this.combo_cross);
            this.tabPage_color.Controls.Add(this.btnColorYellow);
            this.tabPage_color.Controls.Add(this.btnColorGreen);
            this.tabPage_color.Controls.Add(this.btnColorGrey);
            this.tabPage_color.Controls.Add(this.btnDefault);
            this.tabPage_color.Controls.Add(this.label17);
            this.tabPage_color.Controls.Add(this.label5);
            this.tabPage_color.Controls.Add(this.label12);
            this.tabPage_color.Controls.Add(this.label13);
            this.tabPage_color.Controls.Add(this.label8);
            this.tabPage_color.Controls.Add(this.label7);
            this.tabPage_color.Controls.Add(this.label9);
            this.tabPage_color.Controls.Add(this.label10);
            this.tabPage_color.Controls.Add(this.label11);
            this.tabPage_color.Controls.Add(this.label6);
            this.tabPage_color.Controls.Add(this.combo_text);
            this.tabPage_color.Controls.Add(this.cbo_k);
            this.tabPage_color.Controls.Add(this.cbo_ma2);
            this.tabPage_color.Controls.Add(this.cbo_ma3);
            this.tabPage_color.Controls.Add(this.cbo_ma1);
            this.tabPage_color.Controls.Add(this.cbo_vol);
            this.tabPage_color.Controls.Add(this.cbo_ma5);
            this.tabPage_color.Location = new System.Drawing.Point(4, 21);
            this.tabPage_color.Name = "tabPage_color";
            this.tabPage_color.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_color.Size = new System.Drawing.Size(420, 275);
            this.tabPage_color.TabIndex = 1;
            this.tabPage_color.Text = "颜色";
            this.tabPage_color.UseVisualStyleBackColor = true;
            // 
            // btnColorYellow
            // 
            this.btnColorYellow.Location = new System.Drawing.Point(159, 98);
            this.btnColorYellow.Name = "btnColorYellow";
            this.btnColorYellow.Size = new System.Drawing.Size(115, 23);
            this.btnColorYellow.TabIndex = 1;
            this.btnColorYellow.Text = "黄黑颜色方案";
            this.btnColorYellow.UseVisualStyleBackColor = true;
            this.btnColorYellow.Click += new System.EventHandler(this.btnColorYellow_Click);
            // 
            // btnColorGreen
            // 
            this.btnColorGreen.Location = new System.Drawing.Point(159, 69);
            this.btnColorGreen.Name = "btnColorGreen";
            this.btnColorGreen.Size = new System.Drawing.Size(115, 23);
            this.btnColorGreen.TabIndex = 1;
            this.btnColorGreen.Text = "大智慧颜色方案";
            this.btnColorGreen.UseVisualStyleBackColor = true;
            this.btnColorGreen.Click += new System.EventHandler(this.btnColorGreen_Click);
            // 
            // cbo_align
            // 
            this.cbo_align.Extended = true;
            this.cbo_align.Location = new System.Drawing.Point(327, 6);
            this.cbo_align.Name = "cbo_align";
            this.cbo_align.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.cbo_align.Size = new System.Drawing.Size(87, 26);
            this.cbo_align.TabIndex = 2;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(284, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 1;
            this.label17.Text = "对齐线";
            // 
            // btnColorGrey
            // 
            this.btnColorGrey.Location = new System.Drawing.Point(159, 38);
            this.btnColorGrey.Name = "btnColorGrey";
            this.btnColorGrey.Size = new System.Drawing.Size(115, 23);
            this.btnColorGrey.TabIndex = 1;
            this.btnColorGrey.Text = "银灰颜色方案";
            this.btnColorGrey.UseVisualStyleBackColor = true;
            this.btnColorGrey.Click += new System.EventHandler(this.btnColorGrey_Click);
            // 
            // cbo_freshLine
            // 
            this.cbo_freshLine.Extended = true;
            this.cbo_freshLine.Location = new System.Drawing.Point(54, 246);
            this.cbo_freshLine.Name = "cbo_freshLine";
            this.cbo_freshLine.SelectedColor = System.Drawing.Color.Lime;
            this.cbo_freshLine.Size = new System.Drawing.Size(87, 26);
            this.cbo_freshLine.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(11, 253);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "K线线";
            // 
            // combo_cross
            // 
            this.combo_cross.Extended = true;
            this.combo_cross.Location = new System.Drawing.Point(54, 216);
            this.combo_cross.Name = "combo_cross";
            this.combo_cross.SelectedColor = System.Drawing.Color.Lime;
            this.combo_cross.Size = new System.Drawing.Size(87, 26);
            this.combo_cross.TabIndex = 2;
            // 
            // combo_text
            // 
            this.combo_text.Extended = true;
            this.combo_text.Location = new System.Drawing.Point(54, 156);
            this.combo_text.Name = "combo_text";
            this.combo_text.SelectedColor = System.Drawing.Color.Black;
            this.combo_text.Size = new System.Drawing.Size(87, 26);
            this.combo_text.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 223);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "十字线";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 163);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 12);
            this.label13.TabIndex = 1;
            this.label13.Text = "标签栏";
            // 
            // cbo_vol
            // 
            this.cbo_vol.Extended = true;
            this.cbo_vol.Location = new System.Drawing.Point(54, 36);
            this.cbo_vol.Name = "cbo_vol";
            this.cbo_vol.SelectedColor = System.Drawing.Color.White;
            this.cbo_vol.Size = new System.Drawing.Size(87, 26);
            this.cbo_vol.TabIndex = 2;
            // 
            // cbo_k
            // 
            this.cbo_k.Extended = true;
            this.cbo_k.Location = new System.Drawing.Point(54, 186);
            this.cbo_k.Name = "cbo_k";
            this.cbo_k.SelectedColor = System.Drawing.Color.White;
            this.cbo_k.Size = new System.Drawing.Size(87, 26);
            this.cbo_k.TabIndex = 2;
            // 
            // cbo_ma2
            // 
            this.cbo_ma2.Extended = true;
            this.cbo_ma2.Location = new System.Drawing.Point(54, 126);
            this.cbo_ma2.Name = "cbo_ma2";
            this.cbo_ma2.SelectedColor = System.Drawing.Color.Lime;
            this.cbo_ma2.Size = new System.Drawing.Size(87, 26);
            this.cbo_ma2.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "成交量";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 133);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "MA3：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 193);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 12);
            this.label8.TabIndex = 1;
            this.label8.Text = "Last：";
            // 
            // cbo_ma3
            // 
            this.cbo_ma3.Extended = true;
            this.cbo_ma3.Location = new System.Drawing.Point(54, 96);
            this.cbo_ma3.Name = "cbo_ma3";
            this.cbo_ma3.SelectedColor = System.Drawing.Color.Lime;
            this.cbo_ma3.Size = new System.Drawing.Size(87, 26);
            this.cbo_ma3.TabIndex = 2;
            // 
            // cbo_ma1
            // 
            this.cbo_ma1.Extended = true;
            this.cbo_ma1.Location = new System.Drawing.Point(54, 66);
            this.cbo_ma1.Name = "cbo_ma1";
            this.cbo_ma1.SelectedColor = System.Drawing.Color.LightSlateGray;
            this.cbo_ma1.Size = new System.Drawing.Size(87, 26);
            this.cbo_ma1.TabIndex = 2;
            // 
            // cbo_ma5
            // 
            this.cbo_ma5.Extended = true;
            this.cbo_ma5.Location = new System.Drawing.Point(54, 6);
            this.cbo_ma5.Name = "cbo_ma5";
            this.cbo_ma5.SelectedColor = System.Drawing.Color.Black;
            this.cbo_ma5.Size = new System.Drawing.Size(87, 26);
            this.cbo_ma5.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 103);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(35, 12);
            this.label9.TabIndex = 1;
            this.label9.Text = "MA2：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 73);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(35, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "MA1：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 43);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 12);
            this.label11.TabIndex = 1;
            this.label11.Text = "MA5：";
            // 
            // frmStockDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 333);
            this.Controls.Add(this.tabControl_Main);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmStockDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "股票分析参数设置";
            this.Load += new System.EventHandler(this.frmStockDialog_Load);
            this.tabControl_Main.ResumeLayout(false);
            this.tabPage_align.ResumeLayout(false);
            this.tabPage_align.PerformLayout();
            this.tabPage_color.ResumeLayout(false);
            this.tabPage_color.PerformLayout();
            this.ResumeLayout(false);

        }

        public frmStockDialog()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Both editable combos are parsed before anything is stored, so text that is not a
            // number keeps the dialog open and leaves every setting as it was.
            double mapPanAcceleration, statKpercent;
            if (!double.TryParse(comboBox_mapPanAcceleration.Text, out mapPanAcceleration) || !double.TryParse(comboBoxStatK.Text, out statKpercent))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // Compare before the assignments below overwrite the stored values. Only the ten
            // colours, grid, auto-line and drag speed can raise IsParaChanged; time/price ratio,
            // auto-update and startup option are stored without touching it.
            if (Stock.color1 != cbo_ma5.SelectedColor ||
                Stock.color2 != cbo_vol.SelectedColor ||
                Stock.color3 != cbo_ma1.SelectedColor ||
                Stock.color4 != cbo_ma3.SelectedColor ||
                Stock.color5 != cbo_ma2.SelectedColor ||
                Stock.color6 != combo_text.SelectedColor ||
                Stock.color7 != cbo_k.SelectedColor ||
                Stock.color8 != combo_cross.SelectedColor ||
                Stock.color9 != cbo_freshLine.SelectedColor ||
                Stock.color10 != cbo_align.SelectedColor ||
                Stock.IsDrawGrid != checkBox_drawGrid.Checked ||
                Stock.IsAutoLine != checkBox_AutoLine.Checked ||
                Stock.MapPanAcceleration != mapPanAcceleration)
                stock.IsParaChanged = true;

            // Each colour index is tied to one combo (color1 to cbo_ma5, color2 to cbo_vol and so
            // on); this mapping must match frmStockDialog_Load.
            Stock.color1 = cbo_ma5.SelectedColor;
            Stock.color2 = cbo_vol.SelectedColor;
            Stock.color3 = cbo_ma1.SelectedColor;
            Stock.color4 = cbo_ma3.SelectedColor;
            Stock.color5 = cbo_ma2.SelectedColor;
            Stock.color6 = combo_text.SelectedColor;
            Stock.color7 = cbo_k.SelectedColor;
            Stock.color8 = combo_cross.SelectedColor;
            Stock.color9 = cbo_freshLine.SelectedColor;
            Stock.color10 = cbo_align.SelectedColor;
            Stock.IsDrawGrid = checkBox_drawGrid.Checked;
            Stock.IsAutoLine = checkBox_AutoLine.Checked;
            Stock.MapPanAcceleration = mapPanAcceleration;
            Stock.StatKpercent = statKpercent;
            Stock.IsKeepUpdated = checkBox_IsKeepUpate.Checked;
            Stock.IsAutoStartYJ = checkBox_autoStartYJ.Checked;
            // Setting DialogResult closes a modally shown dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void frmStockDialog_Load(object sender, EventArgs e)
        {
            // Clears the flag on every open, so after OK it reports only changes made in this
            // session.
            stock.IsParaChanged = false;

            cbo_ma5.SelectedColor = Stock.color1;
            cbo_vol.SelectedColor = Stock.color2;
            cbo_ma1.SelectedColor = Stock.color3;
            cbo_ma3.SelectedColor = Stock.color4;
            cbo_ma2.SelectedColor = Stock.color5;
            combo_text.SelectedColor = Stock.color6;
            cbo_k.SelectedColor = Stock.color7;
            combo_cross.SelectedColor = Stock.color8;
            cbo_freshLine.SelectedColor = Stock.color9;
            cbo_align.SelectedColor = Stock.color10;
            checkBox_drawGrid.Checked = Stock.IsDrawGrid;
            checkBox_IsKeepUpate.Checked = Stock.IsKeepUpdated;
            checkBox_autoStartYJ.Checked = Stock.IsAutoStartYJ;
            checkBox_AutoLine.Checked = Stock.IsAutoLine;

            // Redraws each combo right away so it shows the colour just assigned.
            cbo_ma5.Refresh();
            cbo_vol.Refresh();
            cbo_ma1.Refresh();
            cbo_ma3.Refresh();
            cbo_ma2.Refresh();
            combo_text.Refresh();
            cbo_k.Refresh();
            combo_cross.Refresh();
            cbo_freshLine.Refresh();
            cbo_align.Refresh();

            // Double.ToString drops trailing zeros, so a stored 1.2 shows as "1.2", not the list
            // item "1.20"; it still parses back to the same value.
            comboBox_mapPanAcceleration.Text = Stock.MapPanAcceleration.ToString();
            comboBoxStatK.Text = Stock.StatKpercent.ToString();
        }

        /// <summary>
        /// These nine colours equal the initial values set in InitializeComponent. Like the scheme
        /// buttons, it leaves cbo_align (color10) as it is. Nothing is stored until Apply.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            cbo_ma5.SelectedColor = Color.Black;
            cbo_vol.SelectedColor = Color.White;
            cbo_ma1.SelectedColor = Color.LightSlateGray;
            cbo_ma3.SelectedColor = Color.Lime;
            cbo_ma2.SelectedColor = Color.Lime;
            combo_text.SelectedColor = Color.Black;
            cbo_k.SelectedColor = Color.White;
            combo_cross.SelectedColor = Color.Lime;
            cbo_freshLine.SelectedColor = Color.Lime;

            cbo_ma5.Refresh();
            cbo_vol.Refresh();
            cbo_ma1.Refresh();
            cbo_ma3.Refresh();
            cbo_ma2.Refresh();
            combo_text.Refresh();
            cbo_k.Refresh();
            combo_cross.Refresh();
            cbo_freshLine.Refresh();
        }

        /// <summary>
        /// Scheme presets fill the same nine combos as the defaults and leave cbo_align alone; they
        /// only change the controls, not the stored settings.
        /// </summary>
        private void btnColorYellow_Click(object sender, EventArgs e)
        {
            cbo_ma5.SelectedColor = Color.Black;
            cbo_vol.SelectedColor = Color.White;
            cbo_ma1.SelectedColor = Color.LightSlateGray;
            cbo_ma3.SelectedColor = Color.Red;
            cbo_ma2.SelectedColor = Color.Cyan;
            combo_text.SelectedColor = Color.Black;
            cbo_k.SelectedColor = Color.Cyan;
            combo_cross.SelectedColor = Color.Red;
            cbo_freshLine.SelectedColor = Color.Cyan;

            cbo_ma5.Refresh();
            cbo_vol.Refresh();
            cbo_ma1.Refresh();
            cbo_ma3.Refresh();
            cbo_ma2.Refresh();
            combo_text.Refresh();
            cbo_k.Refresh();
            combo_cross.Refresh();
            cbo_freshLine.Refresh();
        }

        private void btnColorGreen_Click(object sender, EventArgs e)
        {
            cbo_ma5.SelectedColor = Color.Black;
            cbo_vol.SelectedColor = Color.White;
            cbo_ma1.SelectedColor = Color.LightSlateGray;
            cbo_ma3.SelectedColor = Color.Yellow;
            cbo_ma2.SelectedColor = Color.Yellow;
            combo_text.SelectedColor = Color.Black;
            cbo_k.SelectedColor = Color.White;
            combo_cross.SelectedColor = Color.Yellow;
            cbo_freshLine.SelectedColor = Color.Yellow;

            cbo_ma5.Refresh();
            cbo_vol.Refresh();
            cbo_ma1.Refresh();
            cbo_ma3.Refresh();
            cbo_ma2.Refresh();
            combo_text.Refresh();
            cbo_k.Refresh();
            combo_cross.Refresh();
            cbo_freshLine.Refresh();
        }

        /// <summary>
        /// Inverted scheme: white where the others use black for cbo_ma5 and text, black for the
        /// lines.
        /// </summary>
        private void btnColorGrey_Click(object sender, EventArgs e)
        {
            cbo_ma5.SelectedColor = Color.White;
            cbo_vol.SelectedColor = Color.Black;
            cbo_ma1.SelectedColor = Color.Silver;
            cbo_ma3.SelectedColor = Color.Black;
            cbo_ma2.SelectedColor = Color.Black;
            combo_text.SelectedColor = Color.White;
            cbo_k.SelectedColor = Color.Black;
            combo_cross.SelectedColor = Color.Black;
            cbo_freshLine.SelectedColor = Color.Black;

            cbo_ma5.Refresh();
            cbo_vol.Refresh();
            cbo_ma1.Refresh();
            cbo_ma3.Refresh();
            cbo_ma2.Refresh();
            combo_text.Refresh();
            cbo_k.Refresh();
            combo_cross.Refresh();
            cbo_freshLine.Refresh();
        }

        private void checkBox_IsKeepUpate_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
