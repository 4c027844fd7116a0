using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrendView
{
    /// <summary>
    /// HHT分析: hosts the ctlHHTView over Document.stock, which the opener points at its chart.
    /// </summary>
    public class frmHHTShow : Form
    {
        private ctlHHTView hhtView1;

        public frmHHTShow()
        {
            this.hhtView1 = new ctlHHTView();
            this.hhtView1.Dock = DockStyle.Fill;
            this.hhtView1.Name = "hhtView1";
            this.ClientSize = new Size(788, 569);
            this.Controls.Add(this.hhtView1);
            this.Name = "frmHHTShow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "HHT分析";
        }
    }
}
