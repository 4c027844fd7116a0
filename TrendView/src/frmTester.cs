/*
 * Back-tests one trader over every stock in StockContainer. The 21 radio buttons take their
 * captions from the first 21 entries of Document.traders and their checked state from 21 Document
 * flags, which SaveFlags writes back before each run and on close. A run clears the trader's
 * result lists, then for each stock reads the daily bars into the shared Document.DayStock,
 * recalculates the trader and simulates the chosen range, adding one entry per list for each stock
 * that traded. DelGross and GetReport then turn those lists into the report text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;
using Basics;
using Stock = myStockLib.Stock;

namespace TrendView
{
    /// <summary>
    /// 交易系统测试: runs the chosen trader of Document.traders over the daily bars of every stock
    /// in the container, one Simulate per stock within the date range, and shows the trader's
    /// report over all stocks.
    /// </summary>
    public class frmTester : Form
    {
        /// <summary>
        /// Load indexes Document.traders from 0 to 20 for these radios, so it needs at least 21
        /// traders.
        /// </summary>
        private RadioButton[] radios = new RadioButton[21];
        private FlowLayoutPanel panelTraders;
        private DateTimePicker dateTimePickerBegin;
        private DateTimePicker dateTimePickerEnd;
        private Button btnTest;
        private ProgressBar progressBar1;
        private TextBox tbReport;
        /// <summary>
        /// Set when a run starts and cleared by the stop click or a close; the loop checks it
        /// before each stock.
        /// </summary>
        public bool KeepGoing = true;
        /// <summary>
        /// Windows system-command message and its close code, used to turn a title-bar close into a
        /// hide.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public frmTester()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created on first use of Instance and kept for the session, so the chosen range and the
        /// last report remain between openings.
        /// </summary>
        static frmTester _frmTester = null;

        /// <summary>
        /// 全局静态唯一实例; closing only hides it.
        /// </summary>
        public static frmTester Instance
        {
            get
            {
                if (null == _frmTester)
                {
                    _frmTester = new frmTester();
                }
                return _frmTester;
            }
        }

        private void frmTester_Load(object sender, EventArgs e)
        {
            // Radio i picks Document.traders[i]; the checked one comes from the flags Document
            // keeps.
            bool[] flags = { Document.frmTester_radioButton1, Document.frmTester_radioButton2, Document.frmTester_radioButton3,
                Document.frmTester_radioButton4, Document.frmTester_radioButton5, Document.frmTester_radioButton6,
                Document.frmTester_radioButton7, Document.frmTester_radioButton8, Document.frmTester_radioButton9,
                Document.frmTester_radioButton10, Document.frmTester_radioButton11, Document.frmTester_radioButton12,
                Document.frmTester_radioButton13, Document.frmTester_radioButton14, Document.frmTester_radioButton15,
                Document.frmTester_radioButton16, Document.frmTester_radioButton17, Document.frmTester_radioButton18,
                Document.frmTester_radioButton19, Document.frmTester_radioButton20, Document.frmTester_radioButton21 };
            List<TraderObject> traders = Document.traders;
            for (int i = 0; i < radios.Length; i++)
            {
                radios[i].Text = traders[i].GetName();
                radios[i].Checked = flags[i];
            }
        }

        /// <summary>
        /// Copies the radio states into Document in index order, so the next Load restores the same
        /// choice.
        /// </summary>
        private void SaveFlags()
        {
            Document.frmTester_radioButton1 = radios[0].Checked;
            Document.frmTester_radioButton2 = radios[1].Checked;
            Document.frmTester_radioButton3 = radios[2].Checked;
            Document.frmTester_radioButton4 = radios[3].Checked;
            Document.frmTester_radioButton5 = radios[4].Checked;
            Document.frmTester_radioButton6 = radios[5].Checked;
            Document.frmTester_radioButton7 = radios[6].Checked;
            Document.frmTester_radioButton8 = radios[7].Checked;
            Document.frmTester_radioButton9 = radios[8].Checked;
            Document.frmTester_radioButton10 = radios[9].Checked;
            Document.frmTester_radioButton11 = radios[10].Checked;
            Document.frmTester_radioButton12 = radios[11].Checked;
            Document.frmTester_radioButton13 = radios[12].Checked;
            Document.frmTester_radioButton14 = radios[13].Checked;
            Document.frmTester_radioButton15 = radios[14].Checked;
            Document.frmTester_radioButton16 = radios[15].Checked;
            Document.frmTester_radioButton17 = radios[16].Checked;
            Document.frmTester_radioButton18 = radios[17].Checked;
            Document.frmTester_radioButton19 = radios[18].Checked;
            Document.frmTester_radioButton20 = radios[19].Checked;
            Document.frmTester_radioButton21 = radios[20].Checked;
        }

        /// <summary>
        /// The caption is the running state, as in the scanner: a second click stops the run.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Any caption but the start caption means a run is going; the click only clears
            // KeepGoing, and the loop ends before its next stock.
            if (btnTest.Text != "开始测试")
            {
                KeepGoing = false;
                return;
            }
            SaveFlags();
            TraderObject trader = null;
            // Radios in one panel allow one checked at a time, so this picks that trader; none
            // checked leaves null.
            for (int i = 0; i < radios.Length; i++)
            {
                if (radios[i].Checked)
                    trader = Document.traders[i];
            }
            if (trader == null)
            {
                MessageBox.Show("请选择交易系统", "提示");
                return;
            }
            // The dates become yyyyMMdd integers, the form the trader and Simulate take.
            trader.begindate = int.Parse(dateTimePickerBegin.Value.ToString("yyyyMMdd"));
            trader.enddate = int.Parse(dateTimePickerEnd.Value.ToString("yyyyMMdd"));
            // Each list gets one entry per stock that traded, so clearing them keeps an earlier
            // run out of this report.
            trader.listPnl.Clear();
            trader.listtradetimes.Clear();
            trader.listtradeinterval.Clear();
            trader.listsharpr.Clear();
            trader.listwinr.Clear();
            trader.listBuyHoldPnl.Clear();
            trader.listPF.Clear();
            trader.listwin2loss.Clear();
            trader.listMaxConsecutive.Clear();

            btnTest.Text = "停止";
            KeepGoing = true;
            // Value is set to i before each stock, so the bar ends one step short of Maximum.
            progressBar1.Maximum = StockContainer.Instance.Count;
            for (int i = 0; i < StockContainer.Instance.Count && KeepGoing; i++)
            {
                progressBar1.Value = i;
                // Lets the stop click through between stocks.
                Application.DoEvents();
                // A stock whose daily file cannot be read is skipped and adds no result.
                if (!Document.DayStock.ReadDatFile(StockContainer.Instance.Values[i], KType.Day))
                    continue;
                trader.stock = Document.DayStock;
                trader.CalculateALL();
                // Simulate drops the points outside the range from the list it gets, so it gets
                // a copy.
                StragetyPerformance p = Document.DayStock.Simulate(trader.begindate, trader.enddate, new List<int>(trader.dataPOI));
                // Only stocks with at least one trade add entries, so all nine lists stay the same
                // length.
                if (p.TradeTimes == 0)
                    continue;
                trader.listPnl.Add(p.PnL);
                trader.listtradetimes.Add(p.TradeTimes);
                // Stored as the reciprocal of the trade frequency; a frequency of 0.05 gives an
                // interval of 20.
                trader.listtradeinterval.Add(1 / p.TradeFreq);
                trader.listsharpr.Add(p.Sharp);
                trader.listwinr.Add(p.winrate);
                trader.listBuyHoldPnl.Add(p.BuyHoldPnL);
                trader.listPF.Add(p.PF);
                trader.listwin2loss.Add(p.AveWin2AveLoss);
                trader.listMaxConsecutive.Add(p.Max_Consecutive);
            }
            // Restored after a full pass or a stop, so a stopped run still reports on the stocks
            // done so far.
            btnTest.Text = "开始测试";

            // Empty lists mean no stock traded in the range, or the run stopped before any did.
            if (trader.listPnl.Count == 0)
            {
                MessageBox.Show("该时间段内没有交易", "提示");
                return;
            }
            trader.DelGross();
            tbReport.Text = trader.GetReport();
        }

        /// <summary>
        /// Hiding instead of disposing keeps Instance returning a live form; every other message
        /// goes to the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Closing only hides the form; the choice goes back to Document and a run stops.
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                SaveFlags();
                KeepGoing = false;
                this.Visible = false;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// The 21 radios go into a scrolling top-down panel so all of them stay reachable in its
        /// column; the report box is fixed-pitch and unwrapped.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTraders = new FlowLayoutPanel();
            this.dateTimePickerBegin = new DateTimePicker();
            this.dateTimePickerEnd = new DateTimePicker();
            this.btnTest = new Button();
            this.progressBar1 = new ProgressBar();
            this.tbReport = new TextBox();
            this.SuspendLayout();

            this.panelTraders.FlowDirection = FlowDirection.TopDown;
            this.panelTraders.Location = new Point(4, 4);
            this.panelTraders.Name = "panelTraders";
            this.panelTraders.Size = new Size(200, 500);
            this.panelTraders.AutoScroll = true;
            for (int i = 0; i < radios.Length; i++)
            {
                radios[i] = new RadioButton();
                radios[i].AutoSize = true;
                radios[i].Name = "radioButton" + (i + 1);
                this.panelTraders.Controls.Add(radios[i]);
            }

            this.dateTimePickerBegin.Format = DateTimePickerFormat.Short;
            this.dateTimePickerBegin.Location = new Point(212, 6);
            this.dateTimePickerBegin.Name = "dateTimePickerBegin";
            this.dateTimePickerBegin.Size = new Size(120, 21);
            this.dateTimePickerBegin.Value = new DateTime(2005, 1, 4);
            this.dateTimePickerEnd.Format = DateTimePickerFormat.Short;
            this.dateTimePickerEnd.Location = new Point(340, 6);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new Size(120, 21);
            this.dateTimePickerEnd.Value = new DateTime(2011, 12, 30);

            this.btnTest.Location = new Point(468, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(90, 23);
            this.btnTest.Text = "开始测试";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);

            this.progressBar1.Location = new Point(566, 6);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(150, 21);

            this.tbReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tbReport.Font = new Font(FontFamily.GenericMonospace, 9f);
            this.tbReport.Location = new Point(212, 34);
            this.tbReport.Multiline = true;
            this.tbReport.Name = "tbReport";
            this.tbReport.ReadOnly = true;
            this.tbReport.ScrollBars = ScrollBars.Both;
            this.tbReport.Size = new Size(504, 470);
            this.tbReport.WordWrap = false;

            this.ClientSize = new Size(720, 508);
            this.Controls.Add(this.panelTraders);
            this.Controls.Add(this.dateTimePickerBegin);
            this.Controls.Add(this.dateTimePickerEnd);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.tbReport);
            this.Name = "frmTester";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "交易系统测试";
            this.Load += new EventHandler(this.frmTester_Load);
            this.ResumeLayout(false);
        }
    }
}
