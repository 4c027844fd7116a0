/*
 * A fixed-size dialog centred on its owner; OK is both the accept button and DialogResult.OK, so
 * Enter or a click closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrendView
{
    /// <summary>
    /// 关于: the program name and the version date that the update check compares with.
    /// </summary>
    public class frmAbout : Form
    {
        private Label labelInfo;
        private Button btnOK;

        public frmAbout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.btnOK = new Button();
            this.SuspendLayout();

            this.labelInfo.Location = new Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new Size(236, 60);
            this.labelInfo.Text = typeof(frmAbout).Assembly.GetName().Name + Environment.NewLine + "版本 " + Document.VerDate.ToString();

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(92, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";

            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(260, 114);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
        }
    }
}
