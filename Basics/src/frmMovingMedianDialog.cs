/*
 * A modal settings dialog for a MovingMedian indicator, which the caller supplies through the
 * public indicator field. On load it copies the indicator's days, target data, pen colour, three
 * term lengths and period into the controls and clears IsParaChanged. OK parses and writes the
 * values back, then sets DialogResult. Cancel only sets DialogResult. Test puts fixed values into
 * some controls without touching the indicator.
 */
namespace Basics
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmMovingMedianDialog : Form
    {
        private Button btnCancel;
        private Button btnOK;
        private Button btnTest;
        private TabControl tabControl1;
        private TabPage tabParameters;
        private System.ComponentModel.IContainer components = null;
        private ComboBox cboTargetData;
        private Label lblTargetData;
        private TextBox txtDays;
        private Label lblDays;
        private TabPage tabStyle;
        private Label lblColor;
        private ColorComboBox cboColor;
        private TextBox txtLongTerm;
        private Label lblLongTerm;
        private TextBox txtMidTerm;
        private Label lblMidTerm;
        private TextBox txtShortTerm;
        private Label lblShortTerm;
        private ComboBox cboKType;
        private Label lblKType;
        /// <summary>
        /// Must be assigned before the form is shown, because the Load handler and OK both
        /// dereference it with no null check.
        /// </summary>
        public MovingMedian indicator;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMovingMedianDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.txtLongTerm = new System.Windows.Forms.TextBox();
            this.lblLongTerm = new System.Windows.Forms.Label();
            this.txtMidTerm = new System.Windows.Forms.TextBox();
            this.lblMidTerm = new System.Windows.Forms.Label();
            this.txtShortTerm = new System.Windows.Forms.TextBox();
            this.lblShortTerm = new System.Windows.Forms.Label();
            this.cboTargetData = new System.Windows.Forms.ComboBox();
            this.lblTargetData = new System.Windows.Forms.Label();
            this.txtDays = new System.Windows.Forms.TextBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.tabStyle = new System.Windows.Forms.TabPage();
            this.cboColor = new Basics.ColorComboBox();
            this.lblColor = new System.Windows.Forms.Label();
            this.cboKType = new System.Windows.Forms.ComboBox();
            this.lblKType = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.tabStyle.SuspendLayout();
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
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(12, 245);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabParameters);
            this.tabControl1.Controls.Add(this.tabStyle);
            this.tabControl1.Location = new System.Drawing.Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 236);
            this.tabControl1.TabIndex = 2;
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.cboKType);
            this.tabParameters.Controls.Add(this.lblKType);
            this.tabParameters.Controls.Add(this.txtLongTerm);
            this.tabParameters.Controls.Add(this.lblLongTerm);
            this.tabParameters.Controls.Add(this.txtMidTerm);
            this.tabParameters.Controls.Add(this.lblMidTerm);
            this.tabParameters.Controls.Add(this.txtShortTerm);
            this.tabParameters.Controls.Add(this.lblShortTerm);
            this.tabParameters.Controls.Add(this.cboTargetData);
            this.tabParameters.Controls.Add(this.lblTargetData);
            this.tabParameters.Controls.Add(this.txtDays);
            this.tabParameters.Controls.Add(this.lblDays);
            this.tabParameters.Location = new System.Drawing.Point(4, 21);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(420, 211);
            this.tabParameters.TabIndex = 0;
            this.tabParameters.Text = "参数";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // txtLongTerm
            // 
            this.txtLongTerm.Location = new System.Drawing.Point(56, 123);
            this.txtLongTerm.Name = "txtLongTerm";
            this.txtLongTerm.Size = new System.Drawing.Size(91, 21);
            this.txtLongTerm.TabIndex = 11;
            this.txtLongTerm.Text = "60";
            // 
            // lblLongTerm
            // 
            this.lblLongTerm.AutoSize = true;
            this.lblLongTerm.Location = new System.Drawing.Point(9, 126);
            this.lblLongTerm.Name = "lblLongTerm";
            this.lblLongTerm.Size = new System.Drawing.Size(35, 12);
            this.lblLongTerm.TabIndex = 9;
            this.lblLongTerm.Text = "长期";
            // 
            // txtMidTerm
            // 
            this.txtMidTerm.Location = new System.Drawing.Point(56, 96);
            this.txtMidTerm.Name = "txtMidTerm";
            this.txtMidTerm.Size = new System.Drawing.Size(91, 21);
            this.txtMidTerm.TabIndex = 13;
            this.txtMidTerm.Text = "20";
            // 
            // lblMidTerm
            // 
            this.lblMidTerm.AutoSize = true;
            this.lblMidTerm.Location = new System.Drawing.Point(9, 99);
            this.lblMidTerm.Name = "lblMidTerm";
            this.lblMidTerm.Size = new System.Drawing.Size(35, 12);
            this.lblMidTerm.TabIndex = 8;
            this.lblMidTerm.Text = "中期";
            // 
            // txtShortTerm
            // 
            this.txtShortTerm.Location = new System.Drawing.Point(56, 69);
            this.txtShortTerm.Name = "txtShortTerm";
            this.txtShortTerm.Size = new System.Drawing.Size(91, 21);
            this.txtShortTerm.TabIndex = 12;
            this.txtShortTerm.Text = "5";
            // 
            // lblShortTerm
            // 
            this.lblShortTerm.AutoSize = true;
            this.lblShortTerm.Location = new System.Drawing.Point(9, 72);
            this.lblShortTerm.Name = "lblShortTerm";
            this.lblShortTerm.Size = new System.Drawing.Size(35, 12);
            this.lblShortTerm.TabIndex = 10;
            this.lblShortTerm.Text = "短期";
            // 
            // cboTargetData
            // 
            this.cboTargetData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTargetData.FormattingEnabled = true;
            this.cboTargetData.Items.AddRange(new object[] {
            "收盘价",
            "开盘价",
            "最高价",
            "最低价",
            "中间价",
            "典型价",
            "成交量"});
            this.cboTargetData.Location = new System.Drawing.Point(275, 124);
            this.cboTargetData.Name = "cboTargetData";
            this.cboTargetData.Size = new System.Drawing.Size(121, 20);
            this.cboTargetData.TabIndex = 2;
            // 
            // lblTargetData
            // 
            this.lblTargetData.AutoSize = true;
            this.lblTargetData.Location = new System.Drawing.Point(196, 128);
            this.lblTargetData.Name = "lblTargetData";
            this.lblTargetData.Size = new System.Drawing.Size(47, 12);
            this.lblTargetData.TabIndex = 0;
            this.lblTargetData.Text = "目标值:";
            // 
            // txtDays
            // 
            this.txtDays.Location = new System.Drawing.Point(56, 15);
            this.txtDays.Name = "txtDays";
            this.txtDays.Size = new System.Drawing.Size(91, 21);
            this.txtDays.TabIndex = 1;
            this.txtDays.Text = "13";
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(9, 18);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(35, 12);
            this.lblDays.TabIndex = 0;
            this.lblDays.Text = "天数:";
            // 
            // tabStyle
            // 
            this.tabStyle.Controls.Add(this.cboColor);
            this.tabStyle.Controls.Add(this.lblColor);
            this.tabStyle.Location = new System.Drawing.Point(4, 21);
            this.tabStyle.Name = "tabStyle";
            this.tabStyle.Padding = new System.Windows.Forms.Padding(3);
            this.tabStyle.Size = new System.Drawing.Size(420, 211);
            this.tabStyle.TabIndex = 1;
            this.tabStyle.Text = "样式";
            this.tabStyle.UseVisualStyleBackColor = true;
            // 
            // cboColor
            // 
            this.cboColor.Extended = true;
            this.cboColor.Location = new System.Drawing.Point(72, 32);
            this.cboColor.Name = "cboColor";
            this.cboColor.SelectedColor = System.Drawing.Color.Cyan;
            this.cboColor.Size = new System.Drawing.Size(87, 26);
            this.cboColor.TabIndex = 2;
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Location = new System.Drawing.Point(37, 39);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(35, 12);
            this.lblColor.TabIndex = 1;
            this.lblColor.Text = "颜色:";
            // 
            // cboKType
            // 
            this.cboKType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKType.FormattingEnabled = true;
            this.cboKType.Items.AddRange(new object[] {
            "1分钟线",
            "5分钟线",
            "15分钟线",
            "30分钟线",
            "60分钟线",
            "日线",
            "周线",
            "月线",
            "季线",
            "年线",
            "分笔"});
            this.cboKType.Location = new System.Drawing.Point(56, 185);
            this.cboKType.Name = "cboKType";
            this.cboKType.Size = new System.Drawing.Size(121, 20);
            this.cboKType.TabIndex = 15;
            // 
            // lblKType
            // 
            this.lblKType.AutoSize = true;
            this.lblKType.Location = new System.Drawing.Point(15, 189);
            this.lblKType.Name = "lblKType";
            this.lblKType.Size = new System.Drawing.Size(35, 12);
            this.lblKType.TabIndex = 14;
            this.lblKType.Text = "周期:";
            // 
            // frmMovingMedianDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(445, 272);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMovingMedianDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置均线";
            this.Load += new System.EventHandler(this.frmMovingMedianDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabParameters.ResumeLayout(false);
            this.tabParameters.PerformLayout();
            this.tabStyle.ResumeLayout(false);
            this.tabStyle.PerformLayout();
            this.ResumeLayout(false);
        }


        public frmMovingMedianDialog()
        {
            // Only builds the controls. Nothing reads indicator until Load, so the caller can set
            // it after construction.
            this.InitializeComponent();
        }

        private void btnOK_Click(object obj, EventArgs args)
        {
            // Compare before assigning, because the old values are needed. Only days, target data
            // and colour raise IsParaChanged, not the term lengths or period. All text is parsed
            // first, so nothing is written unless every value is valid.
            ushort nDays;
            int longTerm, midTerm, shortTerm;
            // ushort parsing bounds the day count to 0–65535, so "70000" or "-1" fails and shows
            // the message instead of wrapping.
            if (!ushort.TryParse(this.txtDays.Text, out nDays) || !int.TryParse(this.txtLongTerm.Text, out longTerm)
                || !int.TryParse(this.txtMidTerm.Text, out midTerm) || !int.TryParse(this.txtShortTerm.Text, out shortTerm))
            {
                MessageBox.Show("请输入有效的数字。");
                return;
            }
            // The combo index is treated as the TargetData value. The item order in cboTargetData
            // must match the enum order, or the comparison and the assignment below select the
            // wrong data.
            if (((indicator.nDays != nDays) || (((int) indicator.targetData) != this.cboTargetData.SelectedIndex)) || (indicator.pen1.Color != cboColor.SelectedColor))
            {
                indicator.IsParaChanged = true;
            }
            indicator.nDays = nDays;
            indicator.targetData = (TargetData) this.cboTargetData.SelectedIndex;
            indicator.pen1.Color = cboColor.SelectedColor;

            // The term lengths were already parsed above.
            indicator.Longterm = longTerm;
            indicator.Midterm = midTerm;
            indicator.Shortterm = shortTerm;
            // The same index-as-enum rule applies to the eleven KType items.
            indicator.ktype = (myStockLib.KType) this.cboKType.SelectedIndex;
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object obj, EventArgs args)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmMovingMedianDialog_Load(object obj, EventArgs args)
        {
            // IsParaChanged is cleared so that after the dialog it reflects only a change
            // confirmed with OK in this session.
            indicator.IsParaChanged = false;
            this.txtDays.Text = indicator.nDays.ToString();
            // An enum value past the last item index makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            this.cboTargetData.SelectedIndex = (int) indicator.targetData;
            cboColor.SelectedColor = indicator.pen1.Color;
            cboColor.Refresh();

            this.txtLongTerm.Text = indicator.Longterm.ToString();
            this.txtMidTerm.Text = indicator.Midterm.ToString();
            this.txtShortTerm.Text = indicator.Shortterm.ToString();
            this.cboKType.SelectedIndex = (int) indicator.ktype;
        }

        private void btnTest_Click(object obj, EventArgs args)
        {
            // These values stay in the controls only. The indicator changes only if OK is pressed
            // afterwards.
            this.txtDays.Text = "13";
            this.cboTargetData.SelectedIndex = 0;
            cboColor.SelectedColor = Color.YellowGreen;
            cboColor.Refresh();
        }
    }
}
