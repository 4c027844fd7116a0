using myStockLib;

namespace Basics
{
    partial class frmCRDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCRDialog));
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lblM4 = new System.Windows.Forms.Label();
            this.lblM3 = new System.Windows.Forms.Label();
            this.lblM2 = new System.Windows.Forms.Label();
            this.lblM1 = new System.Windows.Forms.Label();
            this.txtM4 = new System.Windows.Forms.TextBox();
            this.txtM3 = new System.Windows.Forms.TextBox();
            this.txtM2 = new System.Windows.Forms.TextBox();
            this.txtM1 = new System.Windows.Forms.TextBox();
            this.txtDates = new System.Windows.Forms.TextBox();
            this.lblDates = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.cbox5 = new ColorComboBox();
            this.lblColor5 = new System.Windows.Forms.Label();
            this.cbox4 = new ColorComboBox();
            this.lblColor4 = new System.Windows.Forms.Label();
            this.cbox3 = new ColorComboBox();
            this.lblColor3 = new System.Windows.Forms.Label();
            this.cbox2 = new ColorComboBox();
            this.lblColor2 = new System.Windows.Forms.Label();
            this.cbox1 = new ColorComboBox();
            this.lblColor1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.histChart1 = new HistChart();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(274, 245);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(365, 245);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 1;
            this.button3.Text = "OK";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(12, 245);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.TabIndex = 1;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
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
            this.tabPage1.Controls.Add(this.cboType);
            this.tabPage1.Controls.Add(this.lblType);
            this.tabPage1.Controls.Add(this.lblM4);
            this.tabPage1.Controls.Add(this.lblM3);
            this.tabPage1.Controls.Add(this.lblM2);
            this.tabPage1.Controls.Add(this.lblM1);
            this.tabPage1.Controls.Add(this.txtM4);
            this.tabPage1.Controls.Add(this.txtM3);
            this.tabPage1.Controls.Add(this.txtM2);
            this.tabPage1.Controls.Add(this.txtM1);
            this.tabPage1.Controls.Add(this.txtDates);
            this.tabPage1.Controls.Add(this.lblDates);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(420, 211);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Parameters";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lblM4
            // 
            this.lblM4.AutoSize = true;
            this.lblM4.Location = new System.Drawing.Point(15, 151);
            this.lblM4.Name = "lblM4";
            this.lblM4.Size = new System.Drawing.Size(29, 12);
            this.lblM4.TabIndex = 4;
            this.lblM4.Text = "M4";
            // 
            // lblM3
            // 
            this.lblM3.AutoSize = true;
            this.lblM3.Location = new System.Drawing.Point(15, 125);
            this.lblM3.Name = "lblM3";
            this.lblM3.Size = new System.Drawing.Size(29, 12);
            this.lblM3.TabIndex = 5;
            this.lblM3.Text = "M3";
            // 
            // lblM2
            // 
            this.lblM2.AutoSize = true;
            this.lblM2.Location = new System.Drawing.Point(15, 97);
            this.lblM2.Name = "lblM2";
            this.lblM2.Size = new System.Drawing.Size(29, 12);
            this.lblM2.TabIndex = 2;
            this.lblM2.Text = "M2";
            // 
            // lblM1
            // 
            this.lblM1.AutoSize = true;
            this.lblM1.Location = new System.Drawing.Point(15, 68);
            this.lblM1.Name = "lblM1";
            this.lblM1.Size = new System.Drawing.Size(29, 12);
            this.lblM1.TabIndex = 3;
            this.lblM1.Text = "M1";
            // 
            // txtM4
            // 
            this.txtM4.Location = new System.Drawing.Point(56, 146);
            this.txtM4.Name = "txtM4";
            this.txtM4.Size = new System.Drawing.Size(91, 21);
            this.txtM4.TabIndex = 1;
            this.txtM4.Text = "";
            // 
            // txtM3
            // 
            this.txtM3.Location = new System.Drawing.Point(56, 119);
            this.txtM3.Name = "txtM3";
            this.txtM3.Size = new System.Drawing.Size(91, 21);
            this.txtM3.TabIndex = 1;
            this.txtM3.Text = "";
            // 
            // txtM2
            // 
            this.txtM2.Location = new System.Drawing.Point(56, 92);
            this.txtM2.Name = "txtM2";
            this.txtM2.Size = new System.Drawing.Size(91, 21);
            this.txtM2.TabIndex = 1;
            this.txtM2.Text = "";
            // 
            // txtM1
            // 
            this.txtM1.Location = new System.Drawing.Point(56, 65);
            this.txtM1.Name = "txtM1";
            this.txtM1.Size = new System.Drawing.Size(91, 21);
            this.txtM1.TabIndex = 1;
            this.txtM1.Text = "";
            // 
            // txtDates
            // 
            this.txtDates.Location = new System.Drawing.Point(56, 15);
            this.txtDates.Name = "txtDates";
            this.txtDates.Size = new System.Drawing.Size(91, 21);
            this.txtDates.TabIndex = 1;
            this.txtDates.Text = "";
            // 
            // lblDates
            // 
            this.lblDates.AutoSize = true;
            this.lblDates.Location = new System.Drawing.Point(9, 18);
            this.lblDates.Name = "lblDates";
            this.lblDates.Size = new System.Drawing.Size(35, 12);
            this.lblDates.TabIndex = 0;
            this.lblDates.Text = "Days";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cbox5);
            this.tabPage2.Controls.Add(this.lblColor5);
            this.tabPage2.Controls.Add(this.cbox4);
            this.tabPage2.Controls.Add(this.lblColor4);
            this.tabPage2.Controls.Add(this.cbox3);
            this.tabPage2.Controls.Add(this.lblColor3);
            this.tabPage2.Controls.Add(this.cbox2);
            this.tabPage2.Controls.Add(this.lblColor2);
            this.tabPage2.Controls.Add(this.cbox1);
            this.tabPage2.Controls.Add(this.lblColor1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(420, 211);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Colors";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cbox5
            // 
            this.cbox5.Extended = true;
            this.cbox5.Location = new System.Drawing.Point(50, 141);
            this.cbox5.Name = "cbox5";
            this.cbox5.SelectedColor = System.Drawing.Color.Cyan;
            this.cbox5.Size = new System.Drawing.Size(87, 26);
            this.cbox5.TabIndex = 2;
            // 
            // lblColor5
            // 
            this.lblColor5.AutoSize = true;
            this.lblColor5.Location = new System.Drawing.Point(9, 147);
            this.lblColor5.Name = "lblColor5";
            this.lblColor5.Size = new System.Drawing.Size(29, 12);
            this.lblColor5.TabIndex = 1;
            this.lblColor5.Text = "M4";
            // 
            // cbox4
            // 
            this.cbox4.Extended = true;
            this.cbox4.Location = new System.Drawing.Point(50, 109);
            this.cbox4.Name = "cbox4";
            this.cbox4.SelectedColor = System.Drawing.Color.Cyan;
            this.cbox4.Size = new System.Drawing.Size(87, 26);
            this.cbox4.TabIndex = 2;
            // 
            // lblColor4
            // 
            this.lblColor4.AutoSize = true;
            this.lblColor4.Location = new System.Drawing.Point(9, 115);
            this.lblColor4.Name = "lblColor4";
            this.lblColor4.Size = new System.Drawing.Size(29, 12);
            this.lblColor4.TabIndex = 1;
            this.lblColor4.Text = "M3";
            // 
            // cbox3
            // 
            this.cbox3.Extended = true;
            this.cbox3.Location = new System.Drawing.Point(50, 77);
            this.cbox3.Name = "cbox3";
            this.cbox3.SelectedColor = System.Drawing.Color.Cyan;
            this.cbox3.Size = new System.Drawing.Size(87, 26);
            this.cbox3.TabIndex = 2;
            // 
            // lblColor3
            // 
            this.lblColor3.AutoSize = true;
            this.lblColor3.Location = new System.Drawing.Point(9, 83);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(29, 12);
            this.lblColor3.TabIndex = 1;
            this.lblColor3.Text = "M2";
            // 
            // cbox2
            // 
            this.cbox2.Extended = true;
            this.cbox2.Location = new System.Drawing.Point(50, 45);
            this.cbox2.Name = "cbox2";
            this.cbox2.SelectedColor = System.Drawing.Color.Cyan;
            this.cbox2.Size = new System.Drawing.Size(87, 26);
            this.cbox2.TabIndex = 2;
            // 
            // lblColor2
            // 
            this.lblColor2.AutoSize = true;
            this.lblColor2.Location = new System.Drawing.Point(9, 51);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(29, 12);
            this.lblColor2.TabIndex = 1;
            this.lblColor2.Text = "M1";
            // 
            // cbox1
            // 
            this.cbox1.Extended = true;
            this.cbox1.Location = new System.Drawing.Point(50, 13);
            this.cbox1.Name = "cbox1";
            this.cbox1.SelectedColor = System.Drawing.Color.Cyan;
            this.cbox1.Size = new System.Drawing.Size(87, 26);
            this.cbox1.TabIndex = 2;
            // 
            // lblColor1
            // 
            this.lblColor1.AutoSize = true;
            this.lblColor1.Location = new System.Drawing.Point(9, 19);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(35, 12);
            this.lblColor1.TabIndex = 1;
            this.lblColor1.Text = "CR";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.histChart1);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(420, 211);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Histogram";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // histChart1
            // 
            this.histChart1.BackColor = System.Drawing.Color.Black;
            this.histChart1.Location = new System.Drawing.Point(3, 3);
            this.histChart1.Name = "histChart1";
            this.histChart1.Size = new System.Drawing.Size(414, 205);
            this.histChart1.TabIndex = 0;
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "Period 1",
            "Period 2",
            "Period 3",
            "Period 4",
            "Period 5",
            "Period 6",
            "Period 7",
            "Period 8",
            "Period 9",
            "Period 10",
            "Period 11"});
            this.cboType.Location = new System.Drawing.Point(56, 185);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(121, 20);
            this.cboType.TabIndex = 7;
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(15, 189);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 12);
            this.lblType.TabIndex = 6;
            this.lblType.Text = "Period";
            // 
            // frmCRDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 272);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.button2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCRDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CR";
            this.Load += new System.EventHandler(this.frmMADialog_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtDates;
        private System.Windows.Forms.Label lblDates;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label lblColor1;
        private ColorComboBox cbox1;
        private System.Windows.Forms.TabPage tabPage3;
        private HistChart histChart1;
        private ColorComboBox cbox5;
        private System.Windows.Forms.Label lblColor5;
        private ColorComboBox cbox4;
        private System.Windows.Forms.Label lblColor4;
        private ColorComboBox cbox3;
        private System.Windows.Forms.Label lblColor3;
        private ColorComboBox cbox2;
        private System.Windows.Forms.Label lblColor2;
        private System.Windows.Forms.Label lblM4;
        private System.Windows.Forms.Label lblM3;
        private System.Windows.Forms.Label lblM2;
        private System.Windows.Forms.Label lblM1;
        private System.Windows.Forms.TextBox txtM4;
        private System.Windows.Forms.TextBox txtM3;
        private System.Windows.Forms.TextBox txtM2;
        private System.Windows.Forms.TextBox txtM1;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblType;
    }
}
