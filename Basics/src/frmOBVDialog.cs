/*
 * Modal dialog that edits an OBV indicator's target data, line color and bar period. Load copies
 * the indicator's values into the controls and clears IsParaChanged. OK writes the controls back
 * and returns DialogResult OK, while Cancel leaves the indicator untouched. Combo indices are cast
 * directly to TargetData and KType, so the item order must match those enums.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    public class frmOBVDialog : Form
    {
        /// <summary>
        /// Must be set before the form loads, because the Load handler reads it.
        /// </summary>
        public OBV indicator;

        private Button cancelButton;

        private Button okButton;

        private Button defaultButton;

        private TabControl tabControl1;

        private TabPage tabPage2;

        private TabPage tabPage3;

        private ComboBox comboBox;

        private Label label1;

        private ComboBox periodComboBox;

        private Label periodLabel;

        private Label pen1Label;

        private ColorComboBox pen1ComboBox;

        private IContainer components = null;

        public frmOBVDialog()
        {
            this.InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // flag is true only when the target and the color are both unchanged. A change of
            // period alone does not set IsParaChanged.
            bool flag = (int)this.indicator.targetData == this.comboBox.SelectedIndex && !(this.indicator.pen1.Color != this.pen1ComboBox.SelectedColor);
            if (!flag)
            {
                this.indicator.IsParaChanged = true;
            }
            // These values are written back whether or not anything changed.
            this.indicator.targetData = (TargetData)this.comboBox.SelectedIndex;
            this.indicator.pen1.Color = this.pen1ComboBox.SelectedColor;
            this.indicator.ktype = (myStockLib.KType)this.periodComboBox.SelectedIndex;
            base.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void frmOBVDialog_Load(object sender, EventArgs e)
        {
            this.indicator.IsParaChanged = false;
            this.comboBox.SelectedIndex = (int)this.indicator.targetData;
            this.pen1ComboBox.SelectedColor = this.indicator.pen1.Color;
            this.pen1ComboBox.Refresh();
            this.periodComboBox.SelectedIndex = (int)this.indicator.ktype;
        }

        /// <summary>
        /// Resets only the target and the color in the controls, leaving the period as it is.
        /// Nothing reaches the indicator until OK is pressed. Refresh repaints the color box.
        /// </summary>
        private void defaultButton_Click(object sender, EventArgs e)
        {
            this.comboBox.SelectedIndex = 0;
            this.pen1ComboBox.SelectedColor = Color.Bisque;
            this.pen1ComboBox.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            // components are disposed only when disposing is true and the container exists.
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and wires the Click and Load handlers, so those events fire only
        /// after this runs from the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOBVDialog));
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.defaultButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.periodComboBox = new System.Windows.Forms.ComboBox();
            this.periodLabel = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.pen1ComboBox = new Basics.ColorComboBox();
            this.pen1Label = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            base.SuspendLayout();
            this.cancelButton.Location = new System.Drawing.Point(274, 245);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "취소";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            this.okButton.Location = new System.Drawing.Point(365, 245);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "확인";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.defaultButton.Location = new System.Drawing.Point(12, 245);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(75, 23);
            this.defaultButton.TabIndex = 1;
            this.defaultButton.Text = "기본값으로";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(11, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(428, 236);
            this.tabControl1.TabIndex = 2;
            this.tabPage2.Controls.Add(this.periodComboBox);
            this.tabPage2.Controls.Add(this.periodLabel);
            this.tabPage2.Controls.Add(this.comboBox);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 211);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "가중치";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodComboBox.FormattingEnabled = true;
            this.periodComboBox.Items.AddRange(new object[]
            {
                "1분",
                "5분",
                "15분",
                "30분",
                "60분",
                "일봉",
                "주봉",
                "월봉",
                "분기봉",
                "연봉",
                "틱"
            });
            this.periodComboBox.Location = new System.Drawing.Point(51, 185);
            this.periodComboBox.Name = "periodComboBox";
            this.periodComboBox.Size = new System.Drawing.Size(121, 20);
            this.periodComboBox.TabIndex = 4;
            this.periodLabel.AutoSize = true;
            this.periodLabel.Location = new System.Drawing.Point(10, 189);
            this.periodLabel.Name = "periodLabel";
            this.periodLabel.Size = new System.Drawing.Size(35, 12);
            this.periodLabel.TabIndex = 3;
            this.periodLabel.Text = "주기: ";
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Items.AddRange(new object[]
            {
                "종가(Close)",
                "시가(Open)",
                "고가(High)",
                "저가(Low)",
                "중가((H+L)/2)",
                "대표가((H+L+C)/3)",
                "거래량(Volumn)"
            });
            this.comboBox.Location = new System.Drawing.Point(275, 133);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(121, 20);
            this.comboBox.TabIndex = 2;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(211, 136);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "가중치: ";
            this.tabPage3.Controls.Add(this.pen1ComboBox);
            this.tabPage3.Controls.Add(this.pen1Label);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(420, 211);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "그리기";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.pen1ComboBox.Extended = true;
            this.pen1ComboBox.Location = new System.Drawing.Point(72, 32);
            this.pen1ComboBox.Name = "pen1ComboBox";
            this.pen1ComboBox.SelectedColor = Color.Cyan;
            this.pen1ComboBox.Size = new System.Drawing.Size(87, 26);
            this.pen1ComboBox.TabIndex = 2;
            this.pen1Label.AutoSize = true;
            this.pen1Label.Location = new System.Drawing.Point(37, 39);
            this.pen1Label.Name = "pen1Label";
            this.pen1Label.Size = new System.Drawing.Size(35, 12);
            this.pen1Label.TabIndex = 1;
            this.pen1Label.Text = "颜色: ";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(445, 272);
            base.Controls.Add(this.tabControl1);
            base.Controls.Add(this.okButton);
            base.Controls.Add(this.defaultButton);
            base.Controls.Add(this.cancelButton);
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.Name = "frmOBVDialog";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OBV指标参数";
            base.Load += new System.EventHandler(this.frmOBVDialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
