using System;
using System.Drawing;
using System.Windows.Forms;

namespace TrendView
{
    /// <summary>
    /// 小波分析: hosts the WaveletView over Document.stock, which the opener points at its chart.
    /// </summary>
    public class frmWvltShow : Form
    {
        private WaveletView waveletView1;

        public frmWvltShow()
        {
            this.waveletView1 = new WaveletView();
            this.waveletView1.Dock = DockStyle.Fill;
            this.waveletView1.Name = "waveletView1";
            this.ClientSize = new Size(788, 569);
            this.Controls.Add(this.waveletView1);
            this.Name = "frmWvltShow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "小波分析";
        }
    }
}
