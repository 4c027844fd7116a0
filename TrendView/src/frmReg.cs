/*
 * Shows Document.UserID in a text box and, on OK, writes the trimmed text back there and closes
 * with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrendView
{
    /// <summary>
    /// 用户注册: records the user name in Document.UserID. Nothing checks it, and it unlocks
    /// nothing.
    /// </summary>
    public class frmReg : Form
    {
        private Label labelUser;
        private TextBox tbUser;
        private Button btnOK;
        private Button btnCancel;

        public frmReg()
        {
            InitializeComponent();
            tbUser.Text = Document.UserID;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or spaces-only name keeps the dialog open and UserID unchanged; Cancel also
            // leaves it unchanged.
            if (tbUser.Text.Trim().Length == 0)
            {
                MessageBox.Show("请输入用户名", "提示");
                return;
            }
            Document.UserID = tbUser.Text.Trim();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelUser = new Label();
            this.tbUser = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();

            this.labelUser.AutoSize = true;
            this.labelUser.Location = new Point(10, 15);
            this.labelUser.Text = "用户名";
            this.tbUser.Location = new Point(70, 12);
            this.tbUser.Name = "tbUser";
            this.tbUser.Size = new Size(150, 21);

            this.btnOK.Location = new Point(60, 46);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(145, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "取消";

            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(232, 80);
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.tbUser);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmReg";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "用户注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
