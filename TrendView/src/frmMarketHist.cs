/*
 * Computes, for each trading date in a chosen range, how percent volume change and percent close
 * change are spread across every shA and szA stock, and draws one HistChart per date.
 * ButtonCalculate_Click takes the dates from the SH 000001 data file and makes one chart per date.
 * It then starts a thread whose only work is to Invoke ButtonInit_Click and
 * ButtonAddContain_Click, so the scan in MainProcess runs on the UI thread and calls DoEvents to
 * stay responsive. datelables, listncon, listactno and listchart share one index per date. The
 * button caption doubles as the run state, and KeepGoing is the stop flag the scan checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using myStockLib;
using Basics;
using App.Interop;

namespace TrendView
{
    /// <summary>
    /// 市场历史统计,
    /// </summary>
    public class frmMarketHist : Form
    {
        /// <summary>
        /// Builds the controls only; the lists are filled when a calculation starts.
        /// </summary>
        public frmMarketHist()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for Instance, created on first access. WndProc hides the form instead of
        /// closing it, so the same instance can be shown again.
        /// </summary>
        static frmMarketHist dg = null;

        /// <summary>
        /// 全局静态唯一实例
        /// </summary>
        public static frmMarketHist Instance
        {
            get
            {
                if (null == dg)
                {
                    dg = new frmMarketHist();
                }
                return dg;
            }
        }


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Integer dates compared numerically with int.Parse of each data label; overwritten from
        /// the pickers on every run.
        /// </summary>
        public int begindate = 19001231;
        public int enddate = 20101231;
        /// <summary>
        /// One list per date in datelables, each holding the close-to-close percent change of every
        /// stock that had that date.
        /// </summary>
        List<List<float>> listactno = new List<List<float>>();
        /// <summary>
        /// One list per date, each holding the percent change of that bar's volume over the average
        /// of the five bars before it.
        /// </summary>
        List<List<float>> listncon = new List<List<float>>();
        public List<Basics.HistChart> listchart = new List<HistChart>();
        public KType ktype = KType.Day;
        /// <summary>
        /// Checked once per stock in MainProcess; clearing it ends the scan at the next stock.
        /// </summary>
        public bool KeepGoing = true;
        List<string> datelables = new List<string>();
        private Thread threadWorker;

        /// <summary>
        /// The default range covers the last 15 calendar days.
        /// </summary>
        private void Frm_Load(object sender, EventArgs e)
        {
            dateTimePickerEndDate.Value = DateTime.Now;
            dateTimePickerBeginDate.Value = DateTime.Now.AddDays(-15);
        }
        private void ButtonCalculate_Click(object sender, EventArgs e)
        {
            // A click while running only stops the scan; the setup below is for a new run.
            if (buttonCalculate.Text != "开始计算")
            {
                this.buttonCalculate.Text = "开始计算";
                this.buttonCalculate.ForeColor = Color.Green;
                KeepGoing = false;
                threadWorker.Abort();
                return;
            }
            // If no radio button is checked, ktype keeps the value from the previous run.
            if (radioButtonDaTuXian.Checked)
            {
                ktype = KType.Day;
            }
            else if (radioButtonRiTuXian.Checked)
            {
                ktype = KType.Week;
            }
            else if (radioButtonKDay.Checked)
            {
                ktype = KType.Month;
            }

            datelables.Clear();
            DateTime dt1 = dateTimePickerBeginDate.Value;
            DateTime dt2 = dateTimePickerEndDate.Value;
            // Joins year, month and day using format strings from resources and parses the result
            // as one integer, so it can be compared with the numeric data labels.
            begindate = int.Parse(dt1.Year.ToString(ProcessMemoryAccess.DecryptResourceString(19750)) + dt1.Month.ToString(ProcessMemoryAccess.DecryptResourceString(19758)) + dt1.Day.ToString(ProcessMemoryAccess.DecryptResourceString(19766)));
            enddate = int.Parse(dt2.Year.ToString(ProcessMemoryAccess.DecryptResourceString(19774)) + dt2.Month.ToString(ProcessMemoryAccess.DecryptResourceString(19782)) + dt2.Day.ToString(ProcessMemoryAccess.DecryptResourceString(19790)));

            // This stock's data file supplies the list of trading dates; its own values are not
            // used.
            myStockLib.Stock stk = new myStockLib.Stock();
            stk.Market = StockMarket.SH;
            stk.Code = "000001";
            Document.tempStock.ReadDatFile(stk, ktype);

            // Walks the labels from newest to oldest, so datelables[0] is the latest date in
            // range. The break relies on the labels being in ascending order, so the scan stops at
            // the first date before the range.
            for (int i = Document.tempStock.datalables.Count - 1; i >= 0; i--)
            {
                int idate = int.Parse(Document.tempStock.datalables[i]);
                if (idate <= enddate && idate >= begindate)
                {
                    datelables.Add(Document.tempStock.datalables[i]);
                }
                else if (idate < begindate)
                {
                    break;
                }
            }

            // Charts are rebuilt one to one with datelables, which the refresh handlers need
            // because they index both lists with the same cc.
            panelMain.Controls.Clear();
            listchart.Clear();
            for (int i = 0; i < datelables.Count; i++)
            {
                Basics.HistChart hc = new HistChart();
                hc.Margin = new Padding(2);
                hc.Width = 200;
                panelMain.Controls.Add(hc);
                listchart.Add(hc);
            }
            if (buttonCalculate.Text == "开始计算")
            {
                // The thread does no scanning itself; it marshals the work to the UI thread
                // through Invoke.
                threadWorker = new Thread(new ThreadStart(threadWorkerPro));
                this.buttonCalculate.Text = "相应计算";
                this.buttonCalculate.ForeColor = Color.Red;
                KeepGoing = true;
                threadWorker.Start();
            }
        }

        /// <summary>
        /// Runs ButtonInit_Click, which holds the whole scan, then ButtonAddContain_Click to reset
        /// the button. Invoke blocks until each call returns, so the reset comes only after the
        /// scan ends.
        /// </summary>
        void threadWorkerPro()
        {
            EventHandler ev = new EventHandler(ButtonInit_Click);
            this.Invoke(ev);
            EventHandler ev22 = new EventHandler(ButtonAddContain_Click);
            this.Invoke(ev22);
        }

        /// <summary>
        /// Visits every stock in StockContainer, skips any that are not shA or szA or lack enough
        /// data, and appends one volume sample and one close sample per date found. Then it draws
        /// the close-change charts.
        /// </summary>
        void MainProcess()
        {
            try
            {
                DateTime dtstart = DateTime.Now;
                progressBarPercent.Minimum = 0;
                progressBarPercent.Maximum = StockContainer.Instance.Count;
                progressBarPercent.Value = 0;

                for (int i = 0; i < StockContainer.Instance.Count; i++)
                {
                    progressBarPercent.Value = i;
                    this.labelPercent.Text = (i + 1).ToString() + "/" + StockContainer.Instance.Count.ToString() + ":" + ((double)i / (double)StockContainer.Instance.Count * 100).ToString("f2") + "%";
                    this.labelTime.Text = ((DateTime.Now - dtstart).TotalMinutes).ToString("f2") + "分钟";
                    if (!KeepGoing)
                    {
                        break;
                    }
                    // Lets button clicks and repaints run during the scan. This is how a stop
                    // click can clear KeepGoing.
                    System.Windows.Forms.Application.DoEvents();

                    // Only Shanghai and Shenzhen A shares are scanned.
                    if (StockContainer.Instance.Values[i].Type != StockType.shA
                        && StockContainer.Instance.Values[i].Type != StockType.szA)
                    {
                        continue;
                    }

                    bool lvv = Document.tempStock.ReadDatFile(StockContainer.Instance.Values[i], ktype);
                    // Requires at least six bars more than the number of dates, which rules out
                    // stocks with very short histories.
                    if (!lvv || Document.tempStock.datalables.Count < (6+datelables.Count))
                    {
                        continue;
                    }
                    this.Text = this.Text = i.ToString() + "=" + Document.tempStock.Name;

                    for (int j = datelables.Count - 1; j >= 0; j--)
                    {
                        // A stock missing a date, or with fewer than five bars before it, adds
                        // nothing to that date. So the per-date lists can differ in length.
                        int pos1 = Document.tempStock.FindIndexByDate(datelables[j]);
                        if (pos1 < 5)
                        {
                            continue;
                        }
                        double now = Document.tempStock.dataVolume[pos1];
                        double yesterday = Document.tempStock.dataVolume[pos1 - 1];
                        double beforeyes = Document.tempStock.dataVolume[pos1 - 2];
                        double beforebeforeyes = Document.tempStock.dataVolume[pos1 - 3];
                        double beforebeforebeyes = Document.tempStock.dataVolume[pos1 - 4];
                        double beforebeforebeyesr = Document.tempStock.dataVolume[pos1 - 5];

                        //五天平均量
                        yesterday = (yesterday+beforeyes+beforebeforeyes+beforebeforebeyes+beforebeforebeyesr)/5;

                        // The value is formatted with a resource format string and parsed back to
                        // float, so it is stored at that string's precision.
                        float volume = float.Parse(((now - yesterday) / yesterday * 100).ToString(ProcessMemoryAccess.DecryptResourceString(19894))
                            );
                        listncon[j].Add(volume);

                        double nowvv = Document.tempStock.dataClose[pos1];
                        double yestervv = Document.tempStock.dataClose[pos1 - 1];
                        // Close change in percent against the previous bar: a close going from 10
                        // to 10.5 gives 5.
                        float leiji = float.Parse(((nowvv - yestervv) / yestervv * 100).ToString(ProcessMemoryAccess.DecryptResourceString(19902))
                );
                        listactno[j].Add(leiji);

                    }
                }
                EventArgs e22 = new EventArgs();
                // When the scan ends or stops, the close-change charts are drawn from whatever was
                // collected.
                ButtonRefreshActno_Click(new object(), e22);

            }
            catch (System.Exception yy)
            {
                MessageBox.Show(yy.Message);
            }
        }

        /// <summary>
        /// 窗口尺寸变化时候
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window and leaves only the tray icon to restore it.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                notifyIcon.Visible = true;
            }
        }
        /// <summary>
        /// 单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Toggles visibility and keeps the tray icon shown only while the window is
                // hidden.
                this.Visible = !this.Visible;
                notifyIcon.Visible = !this.Visible;

                if (this.WindowState == FormWindowState.Minimized)
                {
                    this.WindowState = FormWindowState.Normal;
                }
                else
                {
                    this.WindowState = FormWindowState.Minimized;
                }
            }
        }

        /// <summary>
        /// Redraws every chart with the volume-change data, clipped to the range typed in the two
        /// range boxes. double.Parse throws if a box holds text that is not a number.
        /// </summary>
        private void ButtonRefreshHist_Click(object sender, EventArgs e)
        {
            chartrangeend = double.Parse(comboBoxChartRangeEnd.Text);
            chartrangelow = double.Parse(comboBoxChartRangeStart.Text);
            chartinterval = double.Parse(comboBoxInterval.Text);
            chartintervallow = double.Parse(comboBoxChartIntervalStart.Text);

            if (listncon.Count > 0 && listncon[0].Count > 0)
            {
                for (int cc = 0; cc < datelables.Count; cc++)
                {
                    double min = chartrangelow;
                    double max = chartrangeend;
                    double[] list22;
                    // Passes at most 100 as the count argument, so a date with fewer samples
                    // passes its sample count instead.
                    list22 = Tool.Hist(listncon[cc], Math.Min(100, listncon[cc].Count), min, max);

                    listchart[cc].hist = list22;
                    listchart[cc].title = "第" + (cc + 1).ToString() + "天收盘" + datelables[cc] + " 成交量增加";
                    listchart[cc].minvalue = min;
                    listchart[cc].maxvalue = max;
                    // The chart's value axis stays fixed at 0 to 10, whatever the data.
                    listchart[cc].min = 0;
                    listchart[cc].max = 10;
                    listchart[cc].Draw();
                }
            }
        }

        /// <summary>
        /// Defaults, replaced by the combo box values whenever either refresh handler runs.
        /// </summary>
        double chartrangeend = 150;
        double chartrangelow = -150;
        double chartinterval = 10;
        double chartintervallow = -10;
        /// <summary>
        /// Same as ButtonRefreshHist_Click, but draws close-change data and uses the interval boxes
        /// as the lower and upper bounds.
        /// </summary>
        private void ButtonRefreshActno_Click(object sender, EventArgs e)
        {
            chartrangeend = double.Parse(comboBoxChartRangeEnd.Text);
            chartrangelow = double.Parse(comboBoxChartRangeStart.Text);
            chartinterval = double.Parse(comboBoxInterval.Text);
            chartintervallow = double.Parse(comboBoxChartIntervalStart.Text);

            // Checks only the first date's list, so charting happens as soon as the newest date
            // has any sample.
            if (listactno.Count > 0 && listactno[0].Count > 0)
            {
                for (int cc = 0; cc < datelables.Count; cc++)
                {
                    double min = chartintervallow;
                    double max = chartinterval;
                    double[] list22;
                    list22 = Tool.Hist(listactno[cc], Math.Min(100, listactno[cc].Count), min, max);

                    listchart[cc].hist = list22;
                    listchart[cc].title = "第" + (cc + 1).ToString() + "天收盘" + datelables[cc] + " 涨跌幅%";
                    listchart[cc].minvalue = min;
                    listchart[cc].maxvalue = max;
                    listchart[cc].min = 0;
                    listchart[cc].max = 10;
                    listchart[cc].Draw();
                }
            }
        }

		/// <summary>
		/// 0x0112 is WM_SYSCOMMAND and 0xF060 is SC_CLOSE. Closing stops a running scan and hides
		/// the form, so Instance stays usable.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
            if (m.Msg == 0x0112 && m.WParam.ToInt32() == 0xF060)
			{
                if (buttonCalculate.Text == "相应计算")
                {
                    this.buttonCalculate.Text = "开始计算";
                    this.buttonCalculate.ForeColor = Color.Green;
                    KeepGoing = false;
                    threadWorker.Abort();
                }
                this.Visible = false;
			}
            else
            { 
				base.WndProc(ref m);
			}
		}

        /// <summary>
        /// Creates one empty list per date before MainProcess appends to them by index. Any
        /// exception that gets out of the scan is discarded here.
        /// </summary>
        private void ButtonInit_Click(object sender, EventArgs e)
        {
            try
            {
                listactno.Clear();
                listncon.Clear();
                for (int i = 0; i < datelables.Count; i++)
                {

                    List<float> aaa = new List<float>();
                    listactno.Add(aaa);

                    List<float> xxx = new List<float>();
                    listncon.Add(xxx);
                }
                MainProcess();
            }
            catch
            { }
        }

        /// <summary>
        /// Returns the button to its idle caption and color, which ButtonCalculate_Click reads as
        /// "not running".
        /// </summary>
        private void ButtonAddContain_Click(object sender, EventArgs e)
        {
            buttonCalculate.Text = "开始计算";
            buttonCalculate.ForeColor = Color.Green;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The chart panel is a four-column TableLayoutPanel, and the controls on
        /// the right are anchored to the top-right corner.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMarketHist));
            this.buttonCalculate = new System.Windows.Forms.Button();
            this.progressBarPercent = new System.Windows.Forms.ProgressBar();
            this.labelPercent = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.radioButtonDaTuXian = new System.Windows.Forms.RadioButton();
            this.radioButtonRiTuXian = new System.Windows.Forms.RadioButton();
            this.radioButtonKDay = new System.Windows.Forms.RadioButton();
            this.buttonRefreshHist = new System.Windows.Forms.Button();
            this.buttonRefreshActno = new System.Windows.Forms.Button();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerBeginDate = new System.Windows.Forms.DateTimePicker();
            this.labelDateTo = new System.Windows.Forms.Label();
            this.labelDateRange = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.TableLayoutPanel();
            this.labelVolume = new System.Windows.Forms.Label();
            this.labelChange = new System.Windows.Forms.Label();
            this.labelLow = new System.Windows.Forms.Label();
            this.labelHigh = new System.Windows.Forms.Label();
            this.comboBoxChartRangeStart = new System.Windows.Forms.ComboBox();
            this.comboBoxChartRangeEnd = new System.Windows.Forms.ComboBox();
            this.comboBoxChartIntervalStart = new System.Windows.Forms.ComboBox();
            this.comboBoxInterval = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonCalculate
            // 
            this.buttonCalculate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCalculate.Font = new System.Drawing.Font(ProcessMemoryAccess.DecryptResourceString(18706), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalculate.ForeColor = System.Drawing.Color.Green;
            this.buttonCalculate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCalculate.ImageIndex = 2;
            this.buttonCalculate.Location = new System.Drawing.Point(642, 158);
            this.buttonCalculate.Name = "buttonCalculate";
            this.buttonCalculate.Size = new System.Drawing.Size(114, 49);
            this.buttonCalculate.TabIndex = 8;
            this.buttonCalculate.Text = "开始计算";
            this.buttonCalculate.UseVisualStyleBackColor = true;
            this.buttonCalculate.Click += new System.EventHandler(this.ButtonCalculate_Click);
            // 
            // progressBarPercent
            // 
            this.progressBarPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarPercent.Location = new System.Drawing.Point(644, 255);
            this.progressBarPercent.Name = "progressBarPercent";
            this.progressBarPercent.Size = new System.Drawing.Size(112, 15);
            this.progressBarPercent.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarPercent.TabIndex = 204;
            // 
            // labelPercent
            // 
            this.labelPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercent.AutoSize = true;
            this.labelPercent.BackColor = System.Drawing.Color.Transparent;
            this.labelPercent.Font = new System.Drawing.Font(ProcessMemoryAccess.DecryptResourceString(18770), 9F);
            this.labelPercent.ForeColor = System.Drawing.Color.Green;
            this.labelPercent.Location = new System.Drawing.Point(647, 220);
            this.labelPercent.Name = "labelPercent";
            this.labelPercent.Size = new System.Drawing.Size(11, 12);
            this.labelPercent.TabIndex = 7;
            this.labelPercent.Text = ProcessMemoryAccess.DecryptResourceString(18790);
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = System.Drawing.Color.Transparent;
            this.labelTime.Font = new System.Drawing.Font(ProcessMemoryAccess.DecryptResourceString(18796), 9F);
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(647, 240);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(11, 12);
            this.labelTime.TabIndex = 7;
            this.labelTime.Text = ProcessMemoryAccess.DecryptResourceString(18820);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject(ProcessMemoryAccess.DecryptResourceString(18826))));
            this.notifyIcon.Text = ProcessMemoryAccess.DecryptResourceString(18862);
            this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Form_notifyIcon_MouseClick);
            // 
            // radioButtonDaTuXian
            // 
            this.radioButtonDaTuXian.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonDaTuXian.AutoSize = true;
            this.radioButtonDaTuXian.Checked = true;
            this.radioButtonDaTuXian.Location = new System.Drawing.Point(642, 12);
            this.radioButtonDaTuXian.Name = "radioButtonDaTuXian";
            this.radioButtonDaTuXian.Size = new System.Drawing.Size(47, 16);
            this.radioButtonDaTuXian.TabIndex = 205;
            this.radioButtonDaTuXian.TabStop = true;
            this.radioButtonDaTuXian.Text = ProcessMemoryAccess.DecryptResourceString(18898);
            this.radioButtonDaTuXian.UseVisualStyleBackColor = true;
            // 
            // radioButtonRiTuXian
            // 
            this.radioButtonRiTuXian.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonRiTuXian.AutoSize = true;
            this.radioButtonRiTuXian.Location = new System.Drawing.Point(700, 12);
            this.radioButtonRiTuXian.Name = "radioButtonRiTuXian";
            this.radioButtonRiTuXian.Size = new System.Drawing.Size(47, 16);
            this.radioButtonRiTuXian.TabIndex = 205;
            this.radioButtonRiTuXian.Text = ProcessMemoryAccess.DecryptResourceString(18920);
            this.radioButtonRiTuXian.UseVisualStyleBackColor = true;
            // 
            // radioButtonKDay
            // 
            this.radioButtonKDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonKDay.AutoSize = true;
            this.radioButtonKDay.Location = new System.Drawing.Point(642, 40);
            this.radioButtonKDay.Name = "radioButtonKDay";
            this.radioButtonKDay.Size = new System.Drawing.Size(47, 16);
            this.radioButtonKDay.TabIndex = 205;
            this.radioButtonKDay.Text = ProcessMemoryAccess.DecryptResourceString(18944);
            this.radioButtonKDay.UseVisualStyleBackColor = true;
            // 
            // buttonRefreshHist
            // 
            this.buttonRefreshHist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshHist.Font = new System.Drawing.Font(ProcessMemoryAccess.DecryptResourceString(18952), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonRefreshHist.ForeColor = System.Drawing.Color.Green;
            this.buttonRefreshHist.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefreshHist.ImageIndex = 2;
            this.buttonRefreshHist.Location = new System.Drawing.Point(642, 353);
            this.buttonRefreshHist.Name = "buttonRefreshHist";
            this.buttonRefreshHist.Size = new System.Drawing.Size(114, 32);
            this.buttonRefreshHist.TabIndex = 8;
            this.buttonRefreshHist.Text = ProcessMemoryAccess.DecryptResourceString(18980);
            this.buttonRefreshHist.UseVisualStyleBackColor = true;
            this.buttonRefreshHist.Click += new System.EventHandler(this.ButtonRefreshHist_Click);
            // 
            // buttonRefreshActno
            // 
            this.buttonRefreshActno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshActno.Font = new System.Drawing.Font(ProcessMemoryAccess.DecryptResourceString(18988), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonRefreshActno.ForeColor = System.Drawing.Color.Green;
            this.buttonRefreshActno.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefreshActno.ImageIndex = 2;
            this.buttonRefreshActno.Location = new System.Drawing.Point(642, 391);
            this.buttonRefreshActno.Name = "buttonRefreshActno";
            this.buttonRefreshActno.Size = new System.Drawing.Size(114, 32);
            this.buttonRefreshActno.TabIndex = 8;
            this.buttonRefreshActno.Text = ProcessMemoryAccess.DecryptResourceString(19022);
            this.buttonRefreshActno.UseVisualStyleBackColor = true;
            this.buttonRefreshActno.Click += new System.EventHandler(this.ButtonRefreshActno_Click);
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(642, 131);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(111, 21);
            this.dateTimePickerEndDate.TabIndex = 214;
            this.dateTimePickerEndDate.Value = new System.DateTime(2010, 11, 25, 0, 0, 0, 0);
            // 
            // dateTimePickerBeginDate
            // 
            this.dateTimePickerBeginDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerBeginDate.Location = new System.Drawing.Point(642, 92);
            this.dateTimePickerBeginDate.Name = "dateTimePickerBeginDate";
            this.dateTimePickerBeginDate.Size = new System.Drawing.Size(111, 21);
            this.dateTimePickerBeginDate.TabIndex = 215;
            this.dateTimePickerBeginDate.Value = new System.DateTime(2010, 11, 15, 0, 0, 0, 0);
            // 
            // labelDateTo
            // 
            this.labelDateTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateTo.AutoSize = true;
            this.labelDateTo.Location = new System.Drawing.Point(684, 116);
            this.labelDateTo.Name = "labelDateTo";
            this.labelDateTo.Size = new System.Drawing.Size(17, 12);
            this.labelDateTo.TabIndex = 212;
            this.labelDateTo.Text = ProcessMemoryAccess.DecryptResourceString(19118);
            // 
            // labelDateRange
            // 
            this.labelDateRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDateRange.AutoSize = true;
            this.labelDateRange.Location = new System.Drawing.Point(642, 71);
            this.labelDateRange.Name = "labelDateRange";
            this.labelDateRange.Size = new System.Drawing.Size(59, 12);
            this.labelDateRange.TabIndex = 213;
            this.labelDateRange.Text = ProcessMemoryAccess.DecryptResourceString(19140);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.AutoScroll = true;
            this.panelMain.ColumnCount = 4;
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 568F));
            this.panelMain.Location = new System.Drawing.Point(2, 2);
            this.panelMain.Name = "panelMain";
            this.panelMain.RowCount = 2;
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.panelMain.Size = new System.Drawing.Size(630, 489);
            this.panelMain.TabIndex = 216;
            // 
            // labelVolume
            // 
            this.labelVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVolume.AutoSize = true;
            this.labelVolume.Location = new System.Drawing.Point(632, 305);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(23, 12);
            this.labelVolume.TabIndex = 217;
            this.labelVolume.Text = ProcessMemoryAccess.DecryptResourceString(19208);
            // 
            // labelChange
            // 
            this.labelChange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelChange.AutoSize = true;
            this.labelChange.Location = new System.Drawing.Point(632, 333);
            this.labelChange.Name = "labelChange";
            this.labelChange.Size = new System.Drawing.Size(23, 12);
            this.labelChange.TabIndex = 217;
            this.labelChange.Text = ProcessMemoryAccess.DecryptResourceString(19232);
            // 
            // labelLow
            // 
            this.labelLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLow.AutoSize = true;
            this.labelLow.Location = new System.Drawing.Point(659, 284);
            this.labelLow.Name = "labelLow";
            this.labelLow.Size = new System.Drawing.Size(23, 12);
            this.labelLow.TabIndex = 217;
            this.labelLow.Text = ProcessMemoryAccess.DecryptResourceString(19256);
            // 
            // labelHigh
            // 
            this.labelHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelHigh.AutoSize = true;
            this.labelHigh.Location = new System.Drawing.Point(711, 284);
            this.labelHigh.Name = "labelHigh";
            this.labelHigh.Size = new System.Drawing.Size(23, 12);
            this.labelHigh.TabIndex = 217;
            this.labelHigh.Text = ProcessMemoryAccess.DecryptResourceString(19282);
            // 
            // comboBoxChartRangeStart
            // 
            this.comboBoxChartRangeStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChartRangeStart.FormattingEnabled = true;
            this.comboBoxChartRangeStart.Items.AddRange(new object[] {
            ProcessMemoryAccess.DecryptResourceString(19292),
            ProcessMemoryAccess.DecryptResourceString(19304),
            ProcessMemoryAccess.DecryptResourceString(19316),
            ProcessMemoryAccess.DecryptResourceString(19328),
            ProcessMemoryAccess.DecryptResourceString(19340)});
            this.comboBoxChartRangeStart.Location = new System.Drawing.Point(654, 302);
            this.comboBoxChartRangeStart.Name = "comboBoxChartRangeStart";
            this.comboBoxChartRangeStart.Size = new System.Drawing.Size(48, 20);
            this.comboBoxChartRangeStart.TabIndex = 218;
            this.comboBoxChartRangeStart.Text = ProcessMemoryAccess.DecryptResourceString(19374);
            // 
            // comboBoxChartRangeEnd
            // 
            this.comboBoxChartRangeEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChartRangeEnd.FormattingEnabled = true;
            this.comboBoxChartRangeEnd.Items.AddRange(new object[] {
            ProcessMemoryAccess.DecryptResourceString(19386),
            ProcessMemoryAccess.DecryptResourceString(19396),
            ProcessMemoryAccess.DecryptResourceString(19406),
            ProcessMemoryAccess.DecryptResourceString(19416),
            ProcessMemoryAccess.DecryptResourceString(19426)});
            this.comboBoxChartRangeEnd.Location = new System.Drawing.Point(708, 302);
            this.comboBoxChartRangeEnd.Name = "comboBoxChartRangeEnd";
            this.comboBoxChartRangeEnd.Size = new System.Drawing.Size(48, 20);
            this.comboBoxChartRangeEnd.TabIndex = 218;
            this.comboBoxChartRangeEnd.Text = ProcessMemoryAccess.DecryptResourceString(19458);
            // 
            // comboBoxChartIntervalStart
            // 
            this.comboBoxChartIntervalStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxChartIntervalStart.FormattingEnabled = true;
            this.comboBoxChartIntervalStart.Items.AddRange(new object[] {
            ProcessMemoryAccess.DecryptResourceString(19468),
            ProcessMemoryAccess.DecryptResourceString(19478),
            ProcessMemoryAccess.DecryptResourceString(19488),
            ProcessMemoryAccess.DecryptResourceString(19498),
            ProcessMemoryAccess.DecryptResourceString(19508)});
            this.comboBoxChartIntervalStart.Location = new System.Drawing.Point(654, 327);
            this.comboBoxChartIntervalStart.Name = "comboBoxChartIntervalStart";
            this.comboBoxChartIntervalStart.Size = new System.Drawing.Size(48, 20);
            this.comboBoxChartIntervalStart.TabIndex = 218;
            this.comboBoxChartIntervalStart.Text = ProcessMemoryAccess.DecryptResourceString(19542);
            // 
            // comboBoxInterval
            // 
            this.comboBoxInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxInterval.FormattingEnabled = true;
            this.comboBoxInterval.Items.AddRange(new object[] {
            ProcessMemoryAccess.DecryptResourceString(19552),
            ProcessMemoryAccess.DecryptResourceString(19560),
            ProcessMemoryAccess.DecryptResourceString(19568),
            ProcessMemoryAccess.DecryptResourceString(19576),
            ProcessMemoryAccess.DecryptResourceString(19584),
            ProcessMemoryAccess.DecryptResourceString(19594),
            ProcessMemoryAccess.DecryptResourceString(19604),
            ProcessMemoryAccess.DecryptResourceString(19614),
            ProcessMemoryAccess.DecryptResourceString(19624),
            ProcessMemoryAccess.DecryptResourceString(19636)});
            this.comboBoxInterval.Location = new System.Drawing.Point(708, 327);
            this.comboBoxInterval.Name = "comboBoxInterval";
            this.comboBoxInterval.Size = new System.Drawing.Size(48, 20);
            this.comboBoxInterval.TabIndex = 218;
            this.comboBoxInterval.Text = ProcessMemoryAccess.DecryptResourceString(19672);
            // 
            // frmMarketHist
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 495);
            this.Controls.Add(this.comboBoxInterval);
            this.Controls.Add(this.comboBoxChartIntervalStart);
            this.Controls.Add(this.comboBoxChartRangeEnd);
            this.Controls.Add(this.comboBoxChartRangeStart);
            this.Controls.Add(this.labelChange);
            this.Controls.Add(this.labelHigh);
            this.Controls.Add(this.labelLow);
            this.Controls.Add(this.labelVolume);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.dateTimePickerEndDate);
            this.Controls.Add(this.dateTimePickerBeginDate);
            this.Controls.Add(this.labelDateTo);
            this.Controls.Add(this.labelDateRange);
            this.Controls.Add(this.radioButtonKDay);
            this.Controls.Add(this.radioButtonRiTuXian);
            this.Controls.Add(this.radioButtonDaTuXian);
            this.Controls.Add(this.progressBarPercent);
            this.Controls.Add(this.buttonRefreshActno);
            this.Controls.Add(this.buttonRefreshHist);
            this.Controls.Add(this.buttonCalculate);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelPercent);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(ProcessMemoryAccess.DecryptResourceString(19680))));
            this.Name = "frmMarketHist";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ProcessMemoryAccess.DecryptResourceString(19734);
            this.Load += new System.EventHandler(this.Frm_Load);
            this.SizeChanged += new System.EventHandler(this.Form_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; buttonCalculate's Text is also read as run
        /// state.
        /// </summary>
        private System.Windows.Forms.Button buttonCalculate;
        private System.Windows.Forms.ProgressBar progressBarPercent;
        private System.Windows.Forms.Label labelPercent;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.RadioButton radioButtonDaTuXian;
        private System.Windows.Forms.RadioButton radioButtonRiTuXian;
        private System.Windows.Forms.RadioButton radioButtonKDay;
        private System.Windows.Forms.Button buttonRefreshHist;
        private System.Windows.Forms.Button buttonRefreshActno;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerBeginDate;
        private System.Windows.Forms.Label labelDateTo;
        private System.Windows.Forms.Label labelDateRange;
        private System.Windows.Forms.TableLayoutPanel panelMain;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.Label labelChange;
        private System.Windows.Forms.Label labelLow;
        private System.Windows.Forms.Label labelHigh;
        private System.Windows.Forms.ComboBox comboBoxChartRangeStart;
        private System.Windows.Forms.ComboBox comboBoxChartRangeEnd;
        private System.Windows.Forms.ComboBox comboBoxChartIntervalStart;
        private System.Windows.Forms.ComboBox comboBoxInterval;
    }
}
