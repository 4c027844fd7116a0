/*
 * Drives the shared Document.fft from two buttons that need to be used in order. The spectrum
 * button feeds the current closes to GetLogMagnitude and charts the result; the filter button then
 * asks the same fft object for the closes rebuilt from the bin range typed in the two boxes. Each
 * result goes into a new Basics.Stock that only the chart holds, and ShowData draws it over all
 * its points.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Basics;

namespace TrendView
{
    /// <summary>
    /// 傅立叶分析: the log-magnitude spectrum of Document.stock's closes on top, and below them the
    /// closes rebuilt from the frequency bins low..high only. Document.stock itself is not changed.
    /// </summary>
    public class frmFFTShow : Form
    {
        private Button btnSpectrum;
        private Button btnFilter;
        private TextBox tbLow;
        private TextBox tbHigh;
        private ctlChart chartSpectrum;
        private ctlChart chartFiltered;

        public frmFFTShow()
        {
            InitializeComponent();
        }

        private void btnSpectrum_Click(object sender, EventArgs e)
        {
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show("无历史数据", "出错");
                return;
            }
            Stock spectrum = new Stock();
            spectrum.dataClose = Document.fft.GetLogMagnitude(Document.stock.dataClose.ToArray());
            tbLow.Text = "0";
            // The range boxes start at 0 and at the length of the fft's FixedData after this
            // transform.
            tbHigh.Text = Document.fft.FixedData.Length.ToString();
            ShowData(chartSpectrum, spectrum);
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            // MagMin stays 0 until a spectrum has been taken, as in frmMain2.
            if (Document.stock.dataClose.Count == 0 || Document.fft.MagMin == 0)
            {
                MessageBox.Show("沒有個股資料或FFT資料", "警告");
                return;
            }
            int low, high;
            // Both bounds must parse as integers; their order and range are not checked here.
            if (!int.TryParse(tbLow.Text, out low) || !int.TryParse(tbHigh.Text, out high))
            {
                MessageBox.Show("请输入数字", "出错");
                return;
            }
            Stock filtered = new Stock();
            filtered.dataClose = Document.fft.GetFrequencyFilterOutData(low, high);
            // The filtered series takes the stock's date labels; the spectrum series has none.
            filtered.datalables.AddRange(Document.stock.datalables);
            ShowData(chartFiltered, filtered);
        }

        /// <summary>
        /// Replaces the chart's series and sets the visible range to every point, 0 to Count - 1,
        /// before drawing.
        /// </summary>
        private void ShowData(ctlChart chart, Stock data)
        {
            chart.fnd = data;
            chart.ForceRedrawOnce = true;
            chart.Start = 0;
            chart.End = data.dataClose.Count - 1;
            chart.Draw();
        }

        private void InitializeComponent()
        {
            this.btnSpectrum = new Button();
            this.btnFilter = new Button();
            this.tbLow = new TextBox();
            this.tbHigh = new TextBox();
            this.chartSpectrum = new ctlChart();
            this.chartFiltered = new ctlChart();
            this.SuspendLayout();

            this.btnSpectrum.Location = new Point(6, 5);
            this.btnSpectrum.Name = "btnSpectrum";
            this.btnSpectrum.Size = new Size(75, 23);
            this.btnSpectrum.Text = "频谱";
            this.btnSpectrum.Click += new EventHandler(this.btnSpectrum_Click);
            this.tbLow.Location = new Point(90, 6);
            this.tbLow.Name = "tbLow";
            this.tbLow.Size = new Size(60, 21);
            this.tbHigh.Location = new Point(156, 6);
            this.tbHigh.Name = "tbHigh";
            this.tbHigh.Size = new Size(60, 21);
            this.btnFilter.Location = new Point(222, 5);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(75, 23);
            this.btnFilter.Text = "滤波";
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);

            this.chartSpectrum.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.chartSpectrum.Location = new Point(0, 34);
            this.chartSpectrum.Name = "chartSpectrum";
            this.chartSpectrum.Size = new Size(788, 260);
            this.chartFiltered.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chartFiltered.Location = new Point(0, 298);
            this.chartFiltered.Name = "chartFiltered";
            this.chartFiltered.Size = new Size(788, 270);

            this.ClientSize = new Size(788, 569);
            this.Controls.Add(this.btnSpectrum);
            this.Controls.Add(this.tbLow);
            this.Controls.Add(this.tbHigh);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.chartSpectrum);
            this.Controls.Add(this.chartFiltered);
            this.Name = "frmFFTShow";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "傅立叶分析";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
