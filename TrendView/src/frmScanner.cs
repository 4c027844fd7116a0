/*
 * Scans every Shanghai and Shenzhen A share against the indicators the user ticks and fills a grid
 * with one scored row per stock. btnScan_Click copies the filter settings into fields and starts a
 * thread whose only job is to Invoke StockResult and then Action1 on the UI thread. All grid,
 * progress bar and label work therefore happens on the UI thread, and Application.DoEvents inside
 * StockInfo keeps the window answering clicks. StockResult rebuilds the indicator list and grid
 * columns; StockInfo then loads each stock's bars into shared Document buffers, runs each
 * indicator and turns its latest signal into a bar count, a colour and points. Each row's Tag
 * holds its Stock, which clicks, row entry and the find box read back. Closing only hides the
 * window and saves the checkbox states into Document, so the one instance from Instance is reused.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using myStockLib;
using Basics;
using Stock = myStockLib.Stock;

namespace TrendView
{
    /// <summary>
    /// The scanner window scans A shares against the checked indicators, scores recent
    /// signals, and lists volume and price changes with one row per stock.
    /// </summary>
    public class frmScanner : System.Windows.Forms.Form
    {
        #region Constructors

        /// <summary>
        /// Builds the controls and hides the SHORT button and the VOL box. The Checked value set
        /// here lasts only until frmScanner_Load restores the box from
        /// Document.frmScanner_Checkbox17. StockResult still reads the hidden box, so if it is
        /// restored as checked, indicator 16 joins the scan.
        /// </summary>
        public frmScanner()
        {
            InitializeComponent();

            this.btnSHORT.Visible = false;
            this.checkBoxVOL.Visible = false;

            this.checkBoxVOL.Checked = false;//量增暂时不用
        }

        #region 创建唯一实例

        private static frmScanner _frmScanner = null;
        /// <summary>
        /// Creates the form on first use and returns the same object afterwards. WndProc hides the
        /// form on close instead of destroying it, so this one object serves every later opening.
        /// </summary>
        public static frmScanner Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if (null == _frmScanner)
                {
                    _frmScanner = new frmScanner();
                }
                return _frmScanner;
            }
        }
        #endregion
        #endregion
        #region data

        /// <summary>
        /// Set from checkBoxIsST when a scan starts. When true, StockInfo skips every stock whose
        /// name contains "ST" anywhere.
        /// </summary>
        public bool IsLimitST = false;
        /// <summary>
        /// Cut-off date as a yyyyMMdd integer, filled from dateTimePicker1 at scan start. It is
        /// read only while IslimitDate is true.
        /// </summary>
        public int limitedDate = 20101008;
        /// <summary>
        /// When true, a stock whose latest daily bar is dated before limitedDate is left out of the
        /// scan.
        /// </summary>
        public bool IslimitDate = false;
        /// <summary>
        /// Worker started for each scan; its only work is to marshal StockResult and Action1 onto
        /// the UI thread.
        /// </summary>
        System.Threading.Thread thread;
        /// <summary>
        /// Indicators picked for the current scan, in the order StockResult adds them. Entry k
        /// fills grid column 2 + k.
        /// </summary>
        List<Basics.IndicatorObject> newIndicators = new List<Basics.IndicatorObject>();

        /// <summary>
        /// Windows system-command message and its close command. WndProc intercepts these to hide
        /// the window instead of closing it.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        #endregion

        #region Form Events
        #region Form Load

        /// <summary>
        /// Cleared to stop a running scan. StockInfo checks it once per stock and leaves its loop
        /// when it is false.
        /// </summary>
        public bool KeepGoing = true;
        /// <summary>
        /// Sets the cut-off date to yesterday and labels each indicator button with the name of the
        /// Document.indicators entry at the same index (btnMA shows entry 0, btnCYR entry 23). It
        /// then restores the saved checkbox states. Document.indicators must hold at least
        /// twenty-four entries. An entry that is not a TraderObject becomes null through 'as', and
        /// GetName then throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmScanner_Load(object sender, EventArgs e)
        {
            this.dateTimePicker1.Value = System.DateTime.Now.AddDays(-1);
            this.btnMA.Text = (Document.indicators[0] as TraderObject).GetName();
            this.btnMACD.Text = (Document.indicators[1] as TraderObject).GetName();
            this.btnKDJ.Text = (Document.indicators[2] as TraderObject).GetName();
            this.btnCCI.Text = (Document.indicators[3] as TraderObject).GetName();

            this.btnBOLL.Text = (Document.indicators[4] as TraderObject).GetName();
            this.btnBIAS.Text = (Document.indicators[5] as TraderObject).GetName();
            this.btnRSI.Text = (Document.indicators[6] as TraderObject).GetName();
            this.btnDMI.Text = (Document.indicators[7] as TraderObject).GetName();

            this.btnEXPMA.Text = (Document.indicators[8] as TraderObject).GetName();
            this.btnVR.Text = (Document.indicators[9] as TraderObject).GetName();
            this.btnFRENCH.Text = (Document.indicators[10] as TraderObject).GetName();
            this.btnROC.Text = (Document.indicators[11] as TraderObject).GetName();

            this.btnWVAD.Text = (Document.indicators[12] as TraderObject).GetName();
            this.btnOBV.Text = (Document.indicators[13] as TraderObject).GetName();
            this.btnDDX.Text = (Document.indicators[14] as TraderObject).GetName();
            this.btnSAR.Text = (Document.indicators[15] as TraderObject).GetName();

            this.btnSHORT.Text = (Document.indicators[16] as TraderObject).GetName();
            this.btnPSY.Text = (Document.indicators[17] as TraderObject).GetName();
            this.btnTRIX.Text = (Document.indicators[18] as TraderObject).GetName();
            this.btnCR.Text = (Document.indicators[19] as TraderObject).GetName();

            this.btnMTM.Text = (Document.indicators[20] as TraderObject).GetName();
            this.btnDPO.Text = (Document.indicators[21] as TraderObject).GetName();
            this.btnASI.Text = (Document.indicators[22] as TraderObject).GetName();
            this.btnCYR.Text = (Document.indicators[23] as TraderObject).GetName();

            // Only the eighteen named boxes are restored; checkBox19 to checkBox24 keep their
            // designer state. WndProc writes these same eighteen values back on close.
            this.checkBoxEXPMA.Checked = Document.frmScanner_Checkbox1;
            this.checkBoxMA.Checked = Document.frmScanner_Checkbox2;
            this.checkBoxDDX.Checked = Document.frmScanner_Checkbox3;
            this.checkBoxMACD.Checked = Document.frmScanner_Checkbox4;
            this.checkBoxKDJ.Checked = Document.frmScanner_Checkbox5;
            this.checkBoxTRIX.Checked = Document.frmScanner_Checkbox6;
            this.checkBoxBIAS.Checked = Document.frmScanner_Checkbox7;
            this.checkBoxBOLL.Checked = Document.frmScanner_Checkbox8;
            this.checkBoxVR.Checked = Document.frmScanner_Checkbox9;
            this.checkBoxWVAD.Checked = Document.frmScanner_Checkbox10;
            this.checkBoxRSI.Checked = Document.frmScanner_Checkbox11;
            this.checkBoxMTM.Checked = Document.frmScanner_Checkbox12;
            this.checkBoxDMI.Checked = Document.frmScanner_Checkbox13;
            this.checkBoxROC.Checked = Document.frmScanner_Checkbox14;
            this.checkBoxCCI.Checked = Document.frmScanner_Checkbox15;
            this.checkBoxPSY.Checked = Document.frmScanner_Checkbox16;
            this.checkBoxVOL.Checked = Document.frmScanner_Checkbox17;
            this.checkBoxDPO.Checked = Document.frmScanner_Checkbox18;

            // Replaces the alternating row colour set in the designer.
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Basics.Stock.color10;


        }
        #endregion
        /// <summary>
        /// The button's text doubles as the state flag: "选股(&amp;S)" means idle and any other text
        /// means a scan is running. On start, the filters are copied into fields before the thread
        /// exists, so StockInfo works with values fixed at the moment of the click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnScan_Click(object sender, EventArgs e)
        {
            IsLimitST = this.checkBoxIsST.Checked;
            // Year formats as four digits and month and day as two each. So 8 October 2010 gives
            // "2010" + "10" + "08" = "20101008", parsed to 20101008, the same form StockInfo
            // compares against the last daily bar's GetDate().
            string df = dateTimePicker1.Value.Year.ToString("00") + dateTimePicker1.Value.Month.ToString("00") + dateTimePicker1.Value.Day.ToString("00");
            limitedDate = int.Parse(df);
            IslimitDate = this.checkBoxIsDaily.Checked;
            // Brings the grid's tab to the front for the results.
            this.tabControl1.SelectedIndex = 0;
            if (btnScan.Text == "选股(&S)")
            {
                thread = new System.Threading.Thread(new System.Threading.ThreadStart(ScanAll));
                btnScan.Text = "停止(&S)";
                btnScan.ForeColor = Color.Red;
                KeepGoing = true;
                // ScanAll's Invoke calls wait for the UI thread, which is busy in this handler
                // until it returns. So the panel switch below takes effect before the scan begins.
                thread.Start();
                // Collapses the grid panel and shows the indicator panel while the scan runs; the
                // stop branch and Action1 switch them back.
                this.checkBoxTable.Checked = false;
                this.checkBoxResult.Checked = true;
            }
            else
            {
                // A click during a scan reaches this branch from inside StockInfo's DoEvents call.
                // Clearing KeepGoing makes StockInfo's loop finish the current stock and break at
                // its next check.
                btnScan.Text = "选股(&S)";
                btnScan.ForeColor = Color.Green;
                KeepGoing = false;
                thread.Abort();

                this.checkBoxTable.Checked = true;//选完股票切换到选股表格
                this.checkBoxResult.Checked = false;
            }

        }
        /// <summary>
        /// Runs on the worker thread. Each Invoke blocks until its delegate has run on the UI
        /// thread, so Action1 resets the button only after StockResult, and with it the whole scan,
        /// has returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ScanAll()
        {
            System.EventHandler d = new System.EventHandler(StockResult);
            this.Invoke(d);
            System.EventHandler e = new System.EventHandler(Action1);
            this.Invoke(e);

        }
        /// <summary>
        /// Runs on the UI thread through Invoke, so it updates controls directly. For each stock
        /// that passes the filters it adds a row, loads the stock's bars, scores every selected
        /// indicator and fills the volume and price columns. The catch sits outside the loop, so
        /// one exception shows a message box and ends the scan for every stock after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StockInfo()
        {
            try
            {
                // Start time in milliseconds for the elapsed-minutes label.
                int v0 = Environment.TickCount;
                this.progressBar1.Minimum = 0;
                // Maximum counts every stock in the container, including those skipped as
                // non-A-share.
                this.progressBar1.Maximum = StockContainer.Instance.Count;
                this.progressBar1.Value = 0;

                for (int i = 0; i < StockContainer.Instance.Count; i++)
                {
                    // Value is set to i, not i + 1, so the bar stops one step short of Maximum.
                    this.progressBar1.Value = i;
                    // Shows the one-based position and a percentage with one decimal: with 1000
                    // stocks and i = 250 the label reads "251/1000  025.0%".
                    this.lbProgress.Text = (i + 1).ToString() + "/" + StockContainer.Instance.Count.ToString() + "  " + ((double)i / StockContainer.Instance.Count * 100).ToString("000.0") + "%";

                    // Milliseconds since the start, converted to minutes: 90000 ms gives 1.5,
                    // shown as "001.50".
                    this.labelTime.Text = ((double)(Environment.TickCount - v0) / 1000.0 / 60.0).ToString("000.00") + " 分钟";
                    if (!KeepGoing)
                        break;
                    // Lets the window repaint and handle clicks, including the stop button, while
                    // this loop holds the UI thread.
                    System.Windows.Forms.Application.DoEvents();

                    // Only Shanghai and Shenzhen A shares go on to be scanned.
                    if (StockContainer.Instance.Values[i].Type != StockType.shA && StockContainer.Instance.Values[i].Type != StockType.szA)
                    {
                        continue;
                    }

                    #region Is ST

                    // With the ST filter on, a name containing "ST" at any position is skipped.
                    if (this.IsLimitST && StockContainer.Instance.Values[i].Name.IndexOf("ST") >= 0)
                    {
                        continue;
                    }

                    // Skips stocks that have no daily bars or fewer than 14 of them. With the date
                    // filter on, it also skips stocks whose latest daily date, parsed as a number,
                    // is below limitedDate; GetDate() must return digits or int.Parse throws.
                    if (StockContainer.Instance.Values[i].Daily == null || StockContainer.Instance.Values[i].Daily.Count < 14
                        || (IslimitDate && int.Parse(StockContainer.Instance.Values[i].Daily[StockContainer.Instance.Values[i].Daily.Count - 1].GetDate()) < limitedDate))
                    {
                        continue;
                    }
                    #endregion

                    this.Text = this.Text = i.ToString() + " 正在选股...,现在选的是:" + StockContainer.Instance.Values[i].Name;

                    #region Add [One Stock] Row
                    // The row is added before any indicator runs, so a stock with no recent
                    // signals still gets a row with its code and name.
                    dataGridView1.Rows.Add(1);
                    int iRow = dataGridView1.Rows.Count - 1;
                    // The Stock object is kept in the row's Tag. Clicks, row entry, the find box
                    // and the New/Open lookup below all read it back from there.
                    dataGridView1.Rows[iRow].Tag = StockContainer.Instance.Values[i];
                    dataGridView1.Rows[iRow].Cells[0].Value = StockContainer.Instance.Values[i].Code;
                    dataGridView1.Rows[iRow].Cells[1].Value = StockContainer.Instance.Values[i].Name;
                    // The More>> button column, second from last, has no fixed button text, so
                    // writing the name here makes that button show the stock name.
                    dataGridView1.Rows[iRow].Cells[dataGridView1.Rows[iRow].Cells.Count - 2].Value = StockContainer.Instance.Values[i].Name;
                    #endregion

                    // Sum of GetKtype points over the indicators whose latest signal falls within
                    // the last 12 bars.
                    int iScore = 0;

                    // Loads this stock into four shared Document buffers: up to 99999 five-minute
                    // bars and up to 300 bars of each other period. Each indicator reads the
                    // buffer that matches its ktype.
                    Document.MinStock.ReadDatMem(StockContainer.Instance.Values[i], KType.Min5, 99999);
                    Document.DayStock.ReadDatMem(StockContainer.Instance.Values[i], KType.Day, 300);
                    Document.WeekStock.ReadDatMem(StockContainer.Instance.Values[i], KType.Week, 300);
                    Document.MonthStock.ReadDatMem(StockContainer.Instance.Values[i], KType.Month, 300);

                    // Default buffer for the figures after the loop when no indicator picks one.
                    Document.tempStock = Document.DayStock;
                    for (int iIndicator = 0; iIndicator < newIndicators.Count; iIndicator++)
                    {
                        TraderObject indicator = newIndicators[iIndicator] as TraderObject;
                        // An indicator whose ktype is none of the four periods is skipped, and its
                        // cell stays empty.
                        switch (newIndicators[iIndicator].ktype)
                        {
                            case KType.Min5: indicator.stock = Document.MinStock; break;
                            case KType.Day: indicator.stock = Document.DayStock; break;
                            case KType.Week: indicator.stock = Document.WeekStock; break;
                            case KType.Month: indicator.stock = Document.MonthStock; break;
                            default: continue;
                        }

                        // Document.tempStock follows the buffer of the indicator just processed.
                        // The bar count below and the volume and price figures after the loop all
                        // read it, so they use the period of the last indicator that matched a
                        // ktype, or the daily bars when none did.
                        Document.tempStock = indicator.stock;


                        // Fills dataPOI. The code treats the last entry's absolute value as a bar
                        // index and its sign as the signal's direction.
                        indicator.CalculateALL();
                        if (indicator.dataPOI.Count == 0)
                        {
                            continue;
                        }
                        int iRePoi = indicator.dataPOI[indicator.dataPOI.Count - 1];
                        // Bars since the latest signal: with 300 closes the last index is 299, so
                        // a signal at position 295 gives 4.
                        int bars = (Document.tempStock.dataClose.Count - 1) - Math.Abs(iRePoi);
                        // Only signals within the last 12 bars are shown and scored; older ones
                        // leave the cell empty and add nothing.
                        if (Math.Abs(bars) < 13)
                        {

                            // The signal's sign carries over, so a position of -295 gives -4.
                            if (iRePoi < 0)
                            {
                                bars = -bars;
                            }

                            // The cell shows the signed count before the zero case below. A signal
                            // on the last bar therefore shows 0, although it is coloured and
                            // scored as 1 or -1.
                            dataGridView1.Rows[iRow].Cells[2 + iIndicator].Value = bars;
                            dataGridView1.Rows[iRow].Cells[2 + iIndicator].Style.ForeColor = Color.White;

                            // A signal on the latest bar becomes 1 or -1 by the sign of its
                            // position, with position 0 counted as negative. It then gets the
                            // strongest colour band and 5 or -5 points instead of 0.
                            if (bars == 0)
                            {
                                if (iRePoi > 0)
                                {
                                    bars = 1;
                                }
                                else
                                {
                                    bars = -1;
                                }
                            }

                            // Colour band from KBarForm; the worked -4 lands on ChartColor6.
                            dataGridView1.Rows[iRow].Cells[2 + iIndicator].Style.BackColor = KBarForm(bars);

                            // Adds this signal's points: one indicator at 2 bars and another at -5
                            // give 5 + (-1) = 4.
                            iScore += GetKtype(bars);
                        }
                    }

                    // Score sits right after the indicator columns, seventh from the end, matching
                    // the column order StockResult builds.
                    dataGridView1.Rows[iRow].Cells[dataGridView1.ColumnCount - 7].Value = iScore;
                    // Too few bars of that period for the figures below: they stay empty.
                    if (Document.tempStock.dataClose.Count < 14) continue;

                    // preP is the latest volume and v1 to v5 the five before it, so at least six
                    // volume entries are needed.
                    double preP = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 1];
                    double v1 = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 2];
                    double v2 = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 3];
                    double v3 = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 4];
                    double v4 = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 5];
                    double v5 = Document.tempStock.dataVolume[Document.tempStock.dataVolume.Count - 6];

                    // v1 is reused to hold the five-bar average.
                    v1 = (v1 + v2 + v3 + v4 + v5) / 5.0;
                    // Percent change of the latest volume over that average, rounded to two
                    // decimals by formatting and parsing back. A latest volume of 1200 against an
                    // average of 1000 gives 20, formatted "020.00", parsed to 20.
                    double vRepo = double.Parse(((preP - v1) / v1 * 100.0).ToString("000.00"));
                    dataGridView1.Rows[iRow].Cells[dataGridView1.ColumnCount - 6].Value = vRepo;

                    // tenRepo compares the latest close with the close 13 bars earlier, at index
                    // Count-14; 11.00 against 10.00 gives 10.
                    double newClose = Document.tempStock.dataClose[Document.tempStock.dataClose.Count - 1];
                    double cl14 = Document.tempStock.dataClose[Document.tempStock.dataClose.Count - 14];
                    double clRepo = double.Parse(((newClose - cl14) / cl14 * 100.0).ToString("000.00"));
                    dataGridView1.Rows[iRow].Cells[dataGridView1.ColumnCount - 5].Value = clRepo;

                    // dayRepo looks the stock up again by CodeKey and compares its New price with
                    // its Open: 10.50 against 10.00 gives 5. The two variables are reused with
                    // these new meanings.
                    cl14 = StockContainer.Instance[(dataGridView1.Rows[iRow].Tag as Stock).CodeKey].Open;
                    newClose = StockContainer.Instance[(dataGridView1.Rows[iRow].Tag as Stock).CodeKey].New;
                    clRepo = double.Parse(((newClose - cl14) / cl14 * 100.0).ToString("000.00"));
                    dataGridView1.Rows[iRow].Cells[dataGridView1.ColumnCount - 4].Value = clRepo;

                    // New column: the New price, rounded to two decimals the same way.
                    dataGridView1.Rows[iRow].Cells[dataGridView1.ColumnCount - 3].Value = double.Parse(newClose.ToString("000.00"));

                    // Moving the current cell scrolls to the new row. It also raises RowEnter,
                    // which skips loading the stock because the button shows the stop text during
                    // a scan.
                    dataGridView1.CurrentCell = dataGridView1.Rows[iRow].Cells[0];
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }

        }
        /// <summary>
        /// Turns a signed bar count into points: 1–2 give 5, 3–4 give 2, 5–6 give 1, and the
        /// negatives mirror these. Zero, or a count beyond 6 either way, gives 0. StockInfo passes
        /// counts from -12 to 12, with 0 already mapped to ±1, so counts of 7 to 12 score nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetKtype(int i)
        {
            if (Math.Abs(i) > 6)
            {
                return 0;
            }
            switch (i)
            {
                case 1:
                case 2: return 5;
                case 3:
                case 4: return 2;
                case 5:
                case 6: return 1;
                case -1:
                case -2: return -5;
                case -4:
                case -3: return -2;
                case -6:
                case -5: return -1;
                default: return 0;
            }
        }
        /// <summary>
        /// Picks one of six Document chart colours by signed bar count. Five or more gives
        /// ChartColor1, 4 gives ChartColor2, 1 to 3 gives ChartColor3, -2 to 0 gives ChartColor4,
        /// -3 gives ChartColor5, and -4 or below gives ChartColor6.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Color KBarForm(int _i)
        {
            if (_i > 4)
            {
                return Document.ChartColor1;
            }
            else if (_i > 3)
            {
                return Document.ChartColor2;
            }
            else if (_i > 0)
            {
                return Document.ChartColor3;
            }
            else if (_i > -3)
            {
                return Document.ChartColor4;
            }
            else if (_i > -4)
            {
                return Document.ChartColor5;
            }
            else
            {
                return Document.ChartColor6;
            }
        }
        /// <summary>
        /// Maps 1 to "--D", -1 to "D--" and any other value to an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string KPOIForm(int _i)
        {
            if (_i == 1)
            {
                return "--D";
            }
            else if (_i == -1)
            {
                return "D--";
            }
            else
            {
                return "";
            }
        }
        #region Indicator_Button_Click

        /// <summary>
        /// Shared Click handler for all twenty-four indicator buttons; the button's Tag string is
        /// its index into Document.indicators. When the parameter dialog returns OK, the caption is
        /// read again from GetName so it follows any change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void btnMA_Click(object sender, EventArgs e)
        {
            int iIndicator = int.Parse((sender as Button).Tag.ToString());
            if (DialogResult.OK == (Document.indicators[iIndicator] as TraderObject).ShowParaMeterDialog())
            {
                (sender as Button).Text = (Document.indicators[iIndicator] as TraderObject).GetName();
            }
        }
        #endregion

        #region dataGridView1
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView1_Sorted(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Wired to CellContentClick in the designer, so it runs on a single click on cell content.
        /// Code, name and the More&gt;&gt; column, second from last, load the row's stock into the
        /// main window. The last column, Add To, passes the stock to frmManager. The rowIndex check
        /// leaves header clicks out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;

            if ((colIndex == 0 || colIndex == 1 || colIndex == this.dataGridView1.Columns.Count - 2) && rowIndex >= 0)
            {
                frmMain.Instance.LoadStock(dataGridView1.Rows[rowIndex].Tag as Stock);
            }
            else if (colIndex == this.dataGridView1.Columns.Count - 1 && rowIndex >= 0)
            {
                Stock aStock = dataGridView1.Rows[rowIndex].Tag as Stock;
                frmManager.Instance.Add(aStock);
            }

        }

        /// <summary>
        /// Loads the entered row's stock into the main window, but only when no scan is running and
        /// the row has a code. This keeps the scan's CurrentCell moves from loading every stock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;

            if (rowIndex >= 0 && dataGridView1.Rows[rowIndex].Cells[0].Value != null && btnScan.Text == "选股(&S)")
            {
                frmMain.Instance.LoadStock(dataGridView1.Rows[rowIndex].Tag as Stock);
            }
        }
        #endregion


        /// <summary>
        /// Catches the system close command. It saves the eighteen indicator checkbox states into
        /// Document, stops a running scan the way the stop button does, and hides the window. The
        /// close message never reaches base.WndProc, so the form is not destroyed and Instance
        /// keeps returning it. Every other message goes to the base form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                Document.frmScanner_Checkbox1 = this.checkBoxEXPMA.Checked;
                Document.frmScanner_Checkbox2 = this.checkBoxMA.Checked;
                Document.frmScanner_Checkbox3 = this.checkBoxDDX.Checked;
                Document.frmScanner_Checkbox4 = this.checkBoxMACD.Checked;
                Document.frmScanner_Checkbox5 = this.checkBoxKDJ.Checked;
                Document.frmScanner_Checkbox6 = this.checkBoxTRIX.Checked;
                Document.frmScanner_Checkbox7 = this.checkBoxBIAS.Checked;
                Document.frmScanner_Checkbox8 = this.checkBoxBOLL.Checked;
                Document.frmScanner_Checkbox9 = this.checkBoxVR.Checked;
                Document.frmScanner_Checkbox10 = this.checkBoxWVAD.Checked;
                Document.frmScanner_Checkbox11 = this.checkBoxRSI.Checked;
                Document.frmScanner_Checkbox12 = this.checkBoxMTM.Checked;
                Document.frmScanner_Checkbox13 = this.checkBoxDMI.Checked;
                Document.frmScanner_Checkbox14 = this.checkBoxROC.Checked;
                Document.frmScanner_Checkbox15 = this.checkBoxCCI.Checked;
                Document.frmScanner_Checkbox16 = this.checkBoxPSY.Checked;
                Document.frmScanner_Checkbox17 = this.checkBoxVOL.Checked;
                Document.frmScanner_Checkbox18 = this.checkBoxDPO.Checked;

                // Stops only when the button text shows a running scan. Before the first scan
                // thread is null, and this check keeps Abort from being called then.
                if (btnScan.Text != "选股(&S)")
                {
                    btnScan.Text = "选股(&S)";
                    btnScan.ForeColor = Color.Green;
                    KeepGoing = false;
                    thread.Abort();
                }
                this.Visible = false;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Checking shows the grid panel and unchecking collapses it. If that leaves both boxes
        /// off, the result box is turned back on; its handler then sees one box checked and goes no
        /// further, so one panel stays visible.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBoxTable_CheckedChanged(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !checkBoxTable.Checked;

            if (!checkBoxTable.Checked && !checkBoxResult.Checked)
            {
                checkBoxResult.Checked = true;
            }
        }

        /// <summary>
        /// Mirror of the table box, for the indicator panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBoxResult_CheckedChanged(object sender, EventArgs e)
        {
            this.splitContainer1.Panel2Collapsed = !checkBoxResult.Checked;
            if (!checkBoxTable.Checked && !checkBoxResult.Checked)
            {
                checkBoxTable.Checked = true;
            }
        }
        /// <summary>
        /// Minimizing sends the window to the tray: the window is hidden and the tray icon appears.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmScanner_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Hide();
                notifyIcon1.Visible = true;
            }
        }

        /// <summary>
        /// Flips both visibility and window state. A left click while the window is hidden and
        /// minimized shows it, hides the icon and restores the window to normal size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Visible = !this.Visible;
                notifyIcon1.Visible = !this.Visible;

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
        /// Handles row header cells only, which have column index -1. It paints the default parts,
        /// then draws the one-based row number right-aligned inside a 2-pixel inset, so row 0 shows
        /// 1. Handled keeps the grid from painting over it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex < 0 && e.RowIndex >= 0)
            {
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                Rectangle indexRect = e.CellBounds;
                indexRect.Inflate(-2, -2);
                TextRenderer.DrawText(e.Graphics,
                    (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font,
                    indexRect,
                    e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Row where the next Find_Grid search begins, stored in RowCount. The setter writes only
        /// when the value differs.
        /// </summary>
        public int SetGetRow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return RowCount;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (this.RowCount != value)
                    this.RowCount = value;
            }

        }
        /// <summary>
        /// Backing field for SetGetRow.
        /// </summary>
        public int RowCount = 0;

        #region 在表格中查找特定项
        /// <summary>
        /// Searches from SetGetRow downward, first for the text in the name's pinyin initials, then
        /// inside the code or name cell. On a hit it selects the cell and leaves SetGetRow on that
        /// row. With no hit it resets SetGetRow to 0 so the next search starts at the top. An empty
        /// query or an empty grid does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Find_Grid(string _FindName, DataGridView _Gr)
        {
            int Gr_max = _Gr.Rows.Count;         //DataGridView的行数

            if (Gr_max == 0 || _FindName.Length == 0)
                return;

            // The count read from row 0 is overwritten, so only the code and name cells, columns 0
            // and 1, are searched.
            int columnCount = _Gr.Rows[0].Cells.Count;
            columnCount = 2;
            int Find_name_len = _FindName.Length;   //要搜寻名称长度
            // The search starts at the last hit's row, so repeating a search returns the same row
            // until the caller moves SetGetRow, as ExactFind does.
            int i = this.SetGetRow;           //从当前位置往下搜寻

            for (; i < Gr_max; i++)
            {
                // The pinyin text comes from the Stock in dataGridView1's row Tag, whatever grid
                // was passed. A pinyin hit selects column 0.
                string stockName = StringHelper.GetPinYin((dataGridView1.Rows[i].Tag as Stock).Name);
                for (int ix = 0; ix < stockName.Length; ix++)
                {
                    // Only positions with room for the whole query are tried. The first-character
                    // test rules out most positions quickly, and the full comparison decides the
                    // match: "BC" in "ABCD" matches at position 1.
                    if (Find_name_len <= (stockName.Length - ix))
                    {
                        if (_FindName.Substring(0, 1) == stockName.Substring(ix, 1)
                            && _FindName == stockName.Substring(ix, Find_name_len))
                        {
                            _Gr.CurrentCell = _Gr[0, i];
                            _Gr.Rows[i].Selected = true;
                            this.SetGetRow = i;
                            return;
                        }
                    }
                }

                //从StokeName第一个栏位开始比对
                for (int j = 0; j < columnCount; j++)
                {
                    // An exact match of the trimmed cell text is tried first, then the same
                    // substring scan used for pinyin. StockInfo writes code and name into every
                    // row it adds, so these cells hold values.
                    if (_FindName == _Gr.Rows[i].Cells[j].Value.ToString().Trim())
                    {
                        _Gr.CurrentCell = _Gr[j, i];
                        _Gr.Rows[i].Selected = true;
                        this.SetGetRow = i;
                        return;
                    }

                    //先比对被比对字串首位, 如果一样, 才往下继续比对
                    string Gr_data = _Gr.Rows[i].Cells[j].Value.ToString().Trim();
                    for (int ix = 0; ix < Gr_data.Length; ix++)
                    {
                        //比对被比对字串长度是否足够
                        if (Find_name_len <= (Gr_data.Length - ix))
                        {
                            if (_FindName.Substring(0, 1) == Gr_data.Substring(ix, 1)
                                && _FindName == Gr_data.Substring(ix, Find_name_len))
                            {
                                _Gr.CurrentCell = _Gr[j, i];
                                _Gr.Rows[i].Selected = true;
                                this.SetGetRow = i;
                                return;
                            }
                        }
                    }
                }
            }

            this.SetGetRow = 0;
        }

        /// <summary>
        /// Searches on every edit with the trimmed, upper-cased text, starting from SetGetRow.
        /// Clearing the box resets the start row to the top.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tbFindString_TextChanged(object sender, EventArgs e)
        {
            if (tbFindString.Text.Trim().Length == 0)
            {
                this.SetGetRow = 0;
            }
            else
            {
                Find_Grid(this.tbFindString.Text.Trim().ToUpper(), dataGridView1);
            }
        }
        /// <summary>
        /// Search for the Enter key. It uses the trimmed text without upper-casing, then moves the
        /// start one row past the result so the next Enter goes on downward. A hit on row 5 leaves
        /// SetGetRow at 6; a miss resets it to 0 and then makes it 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ExactFind()
        {
            if (tbFindString.Text.Trim().Length == 0)
            {
                this.SetGetRow = 0;
                return;
            }
            Find_Grid(this.tbFindString.Text.Trim(), dataGridView1);
            this.SetGetRow += 1;
        }
        #endregion

        /// <summary>
        /// KeyDown fires before the text changes, so Backspace resets the start row first and
        /// TextChanged then searches the shortened text from the top.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tbFindString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Back)
            {
                this.SetGetRow = 0;
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                ExactFind();
                return;
            }
        }

        /// <summary>
        /// Sets the eighteen named boxes to match; checkBox19 to checkBox24 are left as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
        {
            this.checkBoxEXPMA.Checked = checkBoxAll.Checked;
            this.checkBoxMA.Checked = checkBoxAll.Checked;
            this.checkBoxDDX.Checked = checkBoxAll.Checked;
            this.checkBoxMACD.Checked = checkBoxAll.Checked;
            this.checkBoxKDJ.Checked = checkBoxAll.Checked;
            this.checkBoxTRIX.Checked = checkBoxAll.Checked;
            this.checkBoxBIAS.Checked = checkBoxAll.Checked;
            this.checkBoxBOLL.Checked = checkBoxAll.Checked;
            this.checkBoxVR.Checked = checkBoxAll.Checked;
            this.checkBoxWVAD.Checked = checkBoxAll.Checked;
            this.checkBoxRSI.Checked = checkBoxAll.Checked;
            this.checkBoxMTM.Checked = checkBoxAll.Checked;
            this.checkBoxDMI.Checked = checkBoxAll.Checked;
            this.checkBoxROC.Checked = checkBoxAll.Checked;
            this.checkBoxCCI.Checked = checkBoxAll.Checked;

            this.checkBoxPSY.Checked = checkBoxAll.Checked;
            this.checkBoxVOL.Checked = checkBoxAll.Checked;
            this.checkBoxDPO.Checked = checkBoxAll.Checked;

        }

        /// <summary>
        /// Rebuilds the scan from the checkboxes. It clears the rows, collects each checked box's
        /// indicator by its Tag index, and rebuilds the columns before calling StockInfo. Tags, not
        /// names, pick the entries: checkBoxEXPMA's Tag "0" selects the entry btnMA edits. The Tags
        /// run from 0 to 23 without repeats, so no indicator is added twice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StockResult(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.Rows.Clear();
                newIndicators = new List<Basics.IndicatorObject>();

                if (checkBoxEXPMA.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxEXPMA.Tag.ToString())]);
                }
                if (checkBoxMA.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxMA.Tag.ToString())]);
                }
                if (checkBoxDDX.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxDDX.Tag.ToString())]);
                }
                if (checkBoxMACD.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxMACD.Tag.ToString())]);
                }
                if (checkBoxKDJ.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxKDJ.Tag.ToString())]);
                }
                if (checkBoxTRIX.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxTRIX.Tag.ToString())]);
                }
                if (checkBoxBIAS.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxBIAS.Tag.ToString())]);
                }
                if (checkBoxBOLL.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxBOLL.Tag.ToString())]);
                }
                if (checkBoxVR.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxVR.Tag.ToString())]);
                }
                if (checkBoxWVAD.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxWVAD.Tag.ToString())]);
                }
                if (checkBoxRSI.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxRSI.Tag.ToString())]);
                }
                if (checkBoxMTM.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxMTM.Tag.ToString())]);
                }
                if (checkBoxDMI.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxDMI.Tag.ToString())]);
                }
                if (checkBoxROC.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxROC.Tag.ToString())]);
                }
                if (checkBoxCCI.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxCCI.Tag.ToString())]);
                }

                if (checkBoxPSY.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxPSY.Tag.ToString())]);
                }
                if (checkBoxVOL.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxVOL.Tag.ToString())]);
                }
                if (checkBoxDPO.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBoxDPO.Tag.ToString())]);
                }
                if (checkBox19.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox19.Tag.ToString())]);
                }
                if (checkBox20.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox20.Tag.ToString())]);
                }
                if (checkBox21.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox21.Tag.ToString())]);
                }
                if (checkBox22.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox22.Tag.ToString())]);
                }
                if (checkBox23.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox23.Tag.ToString())]);
                }
                if (checkBox24.Checked)
                {
                    newIndicators.Add(Document.indicators[int.Parse(checkBox24.Tag.ToString())]);
                }

                // Removes every column from the end down to index 2, keeping the designer's code
                // and name columns. Working backwards keeps the remaining indexes valid.
                for (int i = dataGridView1.Columns.Count - 1; i > 1; i--)
                {
                    dataGridView1.Columns.RemoveAt(i);
                }

                // One column per selected indicator, in list order, so column 2 + k belongs to
                // newIndicators[k], the index StockInfo writes to.
                for (int i = 0; i < newIndicators.Count; i++)
                {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.HeaderText = (newIndicators[i] as TraderObject).GetName();
                    dataGridView1.Columns.Add(col);
                }

                // StockInfo and the click handler find the seven trailing columns by their
                // distance from the end, from Score seventh from last to Add last. Their order and
                // count must stay as added here.
                DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
                col5.HeaderText = "Score";
                dataGridView1.Columns.Add(col5);

                DataGridViewTextBoxColumn col8 = new DataGridViewTextBoxColumn();
                col8.HeaderText = "vRepo";
                dataGridView1.Columns.Add(col8);

                DataGridViewTextBoxColumn col7 = new DataGridViewTextBoxColumn();
                col7.HeaderText = "tenRepo";
                dataGridView1.Columns.Add(col7);

                DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
                col6.HeaderText = "dayRepo";
                dataGridView1.Columns.Add(col6);

                DataGridViewTextBoxColumn col9 = new DataGridViewTextBoxColumn();
                col9.HeaderText = "New";
                dataGridView1.Columns.Add(col9);

                // Without UseColumnTextForButtonValue, this button shows each cell's value, which
                // StockInfo sets to the stock name. The Add column shows "Add To" in every row.
                DataGridViewButtonColumn col1 = new DataGridViewButtonColumn();
                col1.HeaderText = "Button";
                col1.Text = "More>>";
                col1.ReadOnly = true;
                dataGridView1.Columns.Add(col1);
                DataGridViewButtonColumn col2 = new DataGridViewButtonColumn();
                col2.HeaderText = "Add";
                col2.Text = "Add To";
                col2.UseColumnTextForButtonValue = true;
                col2.ReadOnly = true;
                dataGridView1.Columns.Add(col2);

                StockInfo();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Runs once the scan has finished: it puts the button back to its idle text and colour and
        /// shows the grid panel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Action1(object sender, EventArgs e)
        {
            btnScan.Text = "选股(&S)";
            btnScan.ForeColor = Color.Green;
            checkBoxTable.Checked = true;
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form: the grid and its tab fill Panel1, and the indicator buttons and boxes
        /// sit in Panel2. Each button's Tag holds the Document.indicators index it edits, and each
        /// box's Tag holds the index StockResult reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanner));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnScan = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbProgress = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.checkBoxTable = new System.Windows.Forms.CheckBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.tbFindString = new System.Windows.Forms.TextBox();
            this.labelFind = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.checkBoxIsDaily = new System.Windows.Forms.CheckBox();
            this.checkBoxResult = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColumnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBoxIsST = new System.Windows.Forms.CheckBox();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.btnMA = new System.Windows.Forms.Button();
            this.checkBox24 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.checkBoxMACD = new System.Windows.Forms.CheckBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.btnKDJ = new System.Windows.Forms.Button();
            this.btnCYR = new System.Windows.Forms.Button();
            this.btnASI = new System.Windows.Forms.Button();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.btnDPO = new System.Windows.Forms.Button();
            this.btnMACD = new System.Windows.Forms.Button();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.checkBoxDDX = new System.Windows.Forms.CheckBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.checkBoxKDJ = new System.Windows.Forms.CheckBox();
            this.checkBoxDPO = new System.Windows.Forms.CheckBox();
            this.btnCCI = new System.Windows.Forms.Button();
            this.checkBoxVOL = new System.Windows.Forms.CheckBox();
            this.checkBoxMA = new System.Windows.Forms.CheckBox();
            this.checkBoxPSY = new System.Windows.Forms.CheckBox();
            this.checkBoxTRIX = new System.Windows.Forms.CheckBox();
            this.checkBoxCCI = new System.Windows.Forms.CheckBox();
            this.btnRSI = new System.Windows.Forms.Button();
            this.checkBoxROC = new System.Windows.Forms.CheckBox();
            this.btnBOLL = new System.Windows.Forms.Button();
            this.btnMTM = new System.Windows.Forms.Button();
            this.checkBoxDMI = new System.Windows.Forms.CheckBox();
            this.btnCR = new System.Windows.Forms.Button();
            this.checkBoxEXPMA = new System.Windows.Forms.CheckBox();
            this.btnTRIX = new System.Windows.Forms.Button();
            this.checkBoxMTM = new System.Windows.Forms.CheckBox();
            this.btnPSY = new System.Windows.Forms.Button();
            this.checkBoxBIAS = new System.Windows.Forms.CheckBox();
            this.btnSHORT = new System.Windows.Forms.Button();
            this.checkBoxRSI = new System.Windows.Forms.CheckBox();
            this.btnSAR = new System.Windows.Forms.Button();
            this.btnBIAS = new System.Windows.Forms.Button();
            this.btnDDX = new System.Windows.Forms.Button();
            this.btnDMI = new System.Windows.Forms.Button();
            this.btnFRENCH = new System.Windows.Forms.Button();
            this.btnROC = new System.Windows.Forms.Button();
            this.btnVR = new System.Windows.Forms.Button();
            this.btnEXPMA = new System.Windows.Forms.Button();
            this.checkBoxBOLL = new System.Windows.Forms.CheckBox();
            this.checkBoxVR = new System.Windows.Forms.CheckBox();
            this.btnWVAD = new System.Windows.Forms.Button();
            this.checkBoxWVAD = new System.Windows.Forms.CheckBox();
            this.btnOBV = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnScan
            // 
            this.btnScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnScan.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScan.ForeColor = System.Drawing.Color.Green;
            this.btnScan.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScan.ImageIndex = 2;
            this.btnScan.Location = new System.Drawing.Point(730, 58);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(114, 49);
            this.btnScan.TabIndex = 8;
            this.btnScan.Text = "选股(&S)";
            this.btnScan.UseVisualStyleBackColor = true;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(732, 176);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(112, 19);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 204;
            // 
            // lbProgress
            // 
            this.lbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbProgress.AutoSize = true;
            this.lbProgress.BackColor = System.Drawing.Color.Transparent;
            this.lbProgress.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
            this.lbProgress.ForeColor = System.Drawing.Color.Green;
            this.lbProgress.Location = new System.Drawing.Point(735, 141);
            this.lbProgress.Name = "lbProgress";
            this.lbProgress.Size = new System.Drawing.Size(11, 12);
            this.lbProgress.TabIndex = 7;
            // 
            // labelTime
            // 
            this.labelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTime.AutoSize = true;
            this.labelTime.BackColor = System.Drawing.Color.Transparent;
            this.labelTime.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F);
            this.labelTime.ForeColor = System.Drawing.Color.Green;
            this.labelTime.Location = new System.Drawing.Point(735, 161);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(11, 12);
            this.labelTime.TabIndex = 7;
            // 
            // checkBoxTable
            // 
            this.checkBoxTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxTable.AutoSize = true;
            this.checkBoxTable.Checked = true;
            this.checkBoxTable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTable.Location = new System.Drawing.Point(732, 113);
            this.checkBoxTable.Name = "checkBoxTable";
            this.checkBoxTable.Size = new System.Drawing.Size(48, 16);
            this.checkBoxTable.TabIndex = 2;
            this.checkBoxTable.UseVisualStyleBackColor = true;
            this.checkBoxTable.CheckedChanged += new System.EventHandler(this.checkBoxTable_CheckedChanged);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // tbFindString
            // 
            this.tbFindString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFindString.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tbFindString.Location = new System.Drawing.Point(732, 235);
            this.tbFindString.Name = "tbFindString";
            this.tbFindString.Size = new System.Drawing.Size(112, 21);
            this.tbFindString.TabIndex = 206;
            this.tbFindString.TextChanged += new System.EventHandler(this.tbFindString_TextChanged);
            this.tbFindString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFindString_KeyDown);
            // 
            // labelFind
            // 
            this.labelFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelFind.AutoSize = true;
            this.labelFind.Location = new System.Drawing.Point(732, 215);
            this.labelFind.Name = "labelFind";
            this.labelFind.Size = new System.Drawing.Size(35, 12);
            this.labelFind.TabIndex = 7;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePicker1.Location = new System.Drawing.Point(732, 31);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(111, 21);
            this.dateTimePicker1.TabIndex = 222;
            // 
            // checkBoxIsDaily
            // 
            this.checkBoxIsDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxIsDaily.AutoSize = true;
            this.checkBoxIsDaily.Checked = true;
            this.checkBoxIsDaily.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIsDaily.Location = new System.Drawing.Point(733, 12);
            this.checkBoxIsDaily.Name = "checkBoxIsDaily";
            this.checkBoxIsDaily.Size = new System.Drawing.Size(96, 16);
            this.checkBoxIsDaily.TabIndex = 221;
            this.checkBoxIsDaily.UseVisualStyleBackColor = true;
            // 
            // checkBoxResult
            // 
            this.checkBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxResult.AutoSize = true;
            this.checkBoxResult.Checked = true;
            this.checkBoxResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxResult.Location = new System.Drawing.Point(790, 113);
            this.checkBoxResult.Name = "checkBoxResult";
            this.checkBoxResult.Size = new System.Drawing.Size(48, 16);
            this.checkBoxResult.TabIndex = 2;
            this.checkBoxResult.UseVisualStyleBackColor = true;
            this.checkBoxResult.CheckedChanged += new System.EventHandler(this.checkBoxResult_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(2, 1);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxIsST);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxAll);
            this.splitContainer1.Panel2.Controls.Add(this.btnMA);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox24);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox23);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxMACD);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox22);
            this.splitContainer1.Panel2.Controls.Add(this.btnKDJ);
            this.splitContainer1.Panel2.Controls.Add(this.btnCYR);
            this.splitContainer1.Panel2.Controls.Add(this.btnASI);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox21);
            this.splitContainer1.Panel2.Controls.Add(this.btnDPO);
            this.splitContainer1.Panel2.Controls.Add(this.btnMACD);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox20);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxDDX);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox19);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxKDJ);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxDPO);
            this.splitContainer1.Panel2.Controls.Add(this.btnCCI);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxVOL);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxMA);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxPSY);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxTRIX);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxCCI);
            this.splitContainer1.Panel2.Controls.Add(this.btnRSI);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxROC);
            this.splitContainer1.Panel2.Controls.Add(this.btnBOLL);
            this.splitContainer1.Panel2.Controls.Add(this.btnMTM);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxDMI);
            this.splitContainer1.Panel2.Controls.Add(this.btnCR);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxEXPMA);
            this.splitContainer1.Panel2.Controls.Add(this.btnTRIX);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxMTM);
            this.splitContainer1.Panel2.Controls.Add(this.btnPSY);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxBIAS);
            this.splitContainer1.Panel2.Controls.Add(this.btnSHORT);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxRSI);
            this.splitContainer1.Panel2.Controls.Add(this.btnSAR);
            this.splitContainer1.Panel2.Controls.Add(this.btnBIAS);
            this.splitContainer1.Panel2.Controls.Add(this.btnDDX);
            this.splitContainer1.Panel2.Controls.Add(this.btnDMI);
            this.splitContainer1.Panel2.Controls.Add(this.btnFRENCH);
            this.splitContainer1.Panel2.Controls.Add(this.btnROC);
            this.splitContainer1.Panel2.Controls.Add(this.btnVR);
            this.splitContainer1.Panel2.Controls.Add(this.btnEXPMA);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxBOLL);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxVR);
            this.splitContainer1.Panel2.Controls.Add(this.btnWVAD);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxWVAD);
            this.splitContainer1.Panel2.Controls.Add(this.btnOBV);
            this.splitContainer1.Size = new System.Drawing.Size(725, 451);
            this.splitContainer1.SplitterDistance = 217;
            this.splitContainer1.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(725, 217);
            this.tabControl1.TabIndex = 206;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(717, 192);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Black;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCode,
            this.ColumnName});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(711, 186);
            this.dataGridView1.TabIndex = 209;
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // ColumnCode
            // 
            this.ColumnCode.Frozen = true;
            this.ColumnCode.Name = "ColumnCode";
            // 
            // ColumnName
            // 
            this.ColumnName.Frozen = true;
            this.ColumnName.Name = "ColumnName";
            // 
            // checkBoxIsST
            // 
            this.checkBoxIsST.AutoSize = true;
            this.checkBoxIsST.Location = new System.Drawing.Point(538, 104);
            this.checkBoxIsST.Name = "checkBoxIsST";
            this.checkBoxIsST.Size = new System.Drawing.Size(72, 16);
            this.checkBoxIsST.TabIndex = 3;
            this.checkBoxIsST.UseVisualStyleBackColor = true;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.AutoSize = true;
            this.checkBoxAll.Location = new System.Drawing.Point(4, 208);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(48, 16);
            this.checkBoxAll.TabIndex = 4;
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // btnMA
            // 
            this.btnMA.Location = new System.Drawing.Point(25, 9);
            this.btnMA.Name = "btnMA";
            this.btnMA.Size = new System.Drawing.Size(147, 23);
            this.btnMA.TabIndex = 0;
            this.btnMA.Tag = "0";
            this.btnMA.UseVisualStyleBackColor = true;
            this.btnMA.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBox24
            // 
            this.checkBox24.AutoSize = true;
            this.checkBox24.Location = new System.Drawing.Point(538, 71);
            this.checkBox24.Name = "checkBox24";
            this.checkBox24.Size = new System.Drawing.Size(15, 14);
            this.checkBox24.TabIndex = 2;
            this.checkBox24.Tag = "23";
            this.checkBox24.UseVisualStyleBackColor = true;
            // 
            // checkBox23
            // 
            this.checkBox23.AutoSize = true;
            this.checkBox23.Location = new System.Drawing.Point(538, 41);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(15, 14);
            this.checkBox23.TabIndex = 2;
            this.checkBox23.Tag = "22";
            this.checkBox23.UseVisualStyleBackColor = true;
            // 
            // checkBoxMACD
            // 
            this.checkBoxMACD.AutoSize = true;
            this.checkBoxMACD.Checked = true;
            this.checkBoxMACD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMACD.Location = new System.Drawing.Point(4, 95);
            this.checkBoxMACD.Name = "checkBoxMACD";
            this.checkBoxMACD.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMACD.TabIndex = 2;
            this.checkBoxMACD.Tag = "3";
            this.checkBoxMACD.UseVisualStyleBackColor = true;
            // 
            // checkBox22
            // 
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(538, 14);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(15, 14);
            this.checkBox22.TabIndex = 2;
            this.checkBox22.Tag = "21";
            this.checkBox22.UseVisualStyleBackColor = true;
            // 
            // btnKDJ
            // 
            this.btnKDJ.Location = new System.Drawing.Point(25, 64);
            this.btnKDJ.Name = "btnKDJ";
            this.btnKDJ.Size = new System.Drawing.Size(147, 23);
            this.btnKDJ.TabIndex = 0;
            this.btnKDJ.Tag = "2";
            this.btnKDJ.UseVisualStyleBackColor = true;
            this.btnKDJ.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnCYR
            // 
            this.btnCYR.Location = new System.Drawing.Point(559, 66);
            this.btnCYR.Name = "btnCYR";
            this.btnCYR.Size = new System.Drawing.Size(147, 23);
            this.btnCYR.TabIndex = 0;
            this.btnCYR.Tag = "23";
            this.btnCYR.UseVisualStyleBackColor = true;
            this.btnCYR.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnASI
            // 
            this.btnASI.Location = new System.Drawing.Point(559, 36);
            this.btnASI.Name = "btnASI";
            this.btnASI.Size = new System.Drawing.Size(147, 23);
            this.btnASI.TabIndex = 0;
            this.btnASI.Tag = "22";
            this.btnASI.UseVisualStyleBackColor = true;
            this.btnASI.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBox21
            // 
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(357, 184);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(15, 14);
            this.checkBox21.TabIndex = 2;
            this.checkBox21.Tag = "20";
            this.checkBox21.UseVisualStyleBackColor = true;
            // 
            // btnDPO
            // 
            this.btnDPO.Location = new System.Drawing.Point(559, 9);
            this.btnDPO.Name = "btnDPO";
            this.btnDPO.Size = new System.Drawing.Size(147, 23);
            this.btnDPO.TabIndex = 0;
            this.btnDPO.Tag = "21";
            this.btnDPO.UseVisualStyleBackColor = true;
            this.btnDPO.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnMACD
            // 
            this.btnMACD.Location = new System.Drawing.Point(25, 38);
            this.btnMACD.Name = "btnMACD";
            this.btnMACD.Size = new System.Drawing.Size(147, 23);
            this.btnMACD.TabIndex = 0;
            this.btnMACD.Tag = "1";
            this.btnMACD.UseVisualStyleBackColor = true;
            this.btnMACD.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(357, 155);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(15, 14);
            this.checkBox20.TabIndex = 2;
            this.checkBox20.Tag = "19";
            this.checkBox20.UseVisualStyleBackColor = true;
            // 
            // checkBoxDDX
            // 
            this.checkBoxDDX.AutoSize = true;
            this.checkBoxDDX.Checked = true;
            this.checkBoxDDX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDDX.Location = new System.Drawing.Point(4, 69);
            this.checkBoxDDX.Name = "checkBoxDDX";
            this.checkBoxDDX.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDDX.TabIndex = 2;
            this.checkBoxDDX.Tag = "2";
            this.checkBoxDDX.UseVisualStyleBackColor = true;
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(357, 129);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(15, 14);
            this.checkBox19.TabIndex = 2;
            this.checkBox19.Tag = "18";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // checkBoxKDJ
            // 
            this.checkBoxKDJ.AutoSize = true;
            this.checkBoxKDJ.Checked = true;
            this.checkBoxKDJ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxKDJ.Location = new System.Drawing.Point(4, 124);
            this.checkBoxKDJ.Name = "checkBoxKDJ";
            this.checkBoxKDJ.Size = new System.Drawing.Size(15, 14);
            this.checkBoxKDJ.TabIndex = 2;
            this.checkBoxKDJ.Tag = "4";
            this.checkBoxKDJ.UseVisualStyleBackColor = true;
            // 
            // checkBoxDPO
            // 
            this.checkBoxDPO.AutoSize = true;
            this.checkBoxDPO.Location = new System.Drawing.Point(357, 102);
            this.checkBoxDPO.Name = "checkBoxDPO";
            this.checkBoxDPO.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDPO.TabIndex = 2;
            this.checkBoxDPO.Tag = "17";
            this.checkBoxDPO.UseVisualStyleBackColor = true;
            // 
            // btnCCI
            // 
            this.btnCCI.Location = new System.Drawing.Point(25, 90);
            this.btnCCI.Name = "btnCCI";
            this.btnCCI.Size = new System.Drawing.Size(147, 23);
            this.btnCCI.TabIndex = 0;
            this.btnCCI.Tag = "3";
            this.btnCCI.UseVisualStyleBackColor = true;
            this.btnCCI.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxVOL
            // 
            this.checkBoxVOL.AutoSize = true;
            this.checkBoxVOL.Location = new System.Drawing.Point(357, 71);
            this.checkBoxVOL.Name = "checkBoxVOL";
            this.checkBoxVOL.Size = new System.Drawing.Size(15, 14);
            this.checkBoxVOL.TabIndex = 2;
            this.checkBoxVOL.Tag = "16";
            this.checkBoxVOL.UseVisualStyleBackColor = true;
            this.checkBoxVOL.Visible = false;
            // 
            // checkBoxMA
            // 
            this.checkBoxMA.AutoSize = true;
            this.checkBoxMA.Checked = true;
            this.checkBoxMA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMA.Location = new System.Drawing.Point(4, 43);
            this.checkBoxMA.Name = "checkBoxMA";
            this.checkBoxMA.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMA.TabIndex = 2;
            this.checkBoxMA.Tag = "1";
            this.checkBoxMA.UseVisualStyleBackColor = true;
            // 
            // checkBoxPSY
            // 
            this.checkBoxPSY.AutoSize = true;
            this.checkBoxPSY.Checked = true;
            this.checkBoxPSY.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPSY.Location = new System.Drawing.Point(357, 42);
            this.checkBoxPSY.Name = "checkBoxPSY";
            this.checkBoxPSY.Size = new System.Drawing.Size(15, 14);
            this.checkBoxPSY.TabIndex = 2;
            this.checkBoxPSY.Tag = "15";
            this.checkBoxPSY.UseVisualStyleBackColor = true;
            // 
            // checkBoxTRIX
            // 
            this.checkBoxTRIX.AutoSize = true;
            this.checkBoxTRIX.Checked = true;
            this.checkBoxTRIX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTRIX.Location = new System.Drawing.Point(4, 153);
            this.checkBoxTRIX.Name = "checkBoxTRIX";
            this.checkBoxTRIX.Size = new System.Drawing.Size(15, 14);
            this.checkBoxTRIX.TabIndex = 2;
            this.checkBoxTRIX.Tag = "5";
            this.checkBoxTRIX.UseVisualStyleBackColor = true;
            // 
            // checkBoxCCI
            // 
            this.checkBoxCCI.AutoSize = true;
            this.checkBoxCCI.Checked = true;
            this.checkBoxCCI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCCI.Location = new System.Drawing.Point(357, 14);
            this.checkBoxCCI.Name = "checkBoxCCI";
            this.checkBoxCCI.Size = new System.Drawing.Size(15, 14);
            this.checkBoxCCI.TabIndex = 2;
            this.checkBoxCCI.Tag = "14";
            this.checkBoxCCI.UseVisualStyleBackColor = true;
            // 
            // btnRSI
            // 
            this.btnRSI.Location = new System.Drawing.Point(25, 177);
            this.btnRSI.Name = "btnRSI";
            this.btnRSI.Size = new System.Drawing.Size(147, 23);
            this.btnRSI.TabIndex = 0;
            this.btnRSI.Tag = "6";
            this.btnRSI.UseVisualStyleBackColor = true;
            this.btnRSI.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxROC
            // 
            this.checkBoxROC.AutoSize = true;
            this.checkBoxROC.Checked = true;
            this.checkBoxROC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxROC.Location = new System.Drawing.Point(181, 184);
            this.checkBoxROC.Name = "checkBoxROC";
            this.checkBoxROC.Size = new System.Drawing.Size(15, 14);
            this.checkBoxROC.TabIndex = 2;
            this.checkBoxROC.Tag = "13";
            this.checkBoxROC.UseVisualStyleBackColor = true;
            // 
            // btnBOLL
            // 
            this.btnBOLL.Location = new System.Drawing.Point(25, 119);
            this.btnBOLL.Name = "btnBOLL";
            this.btnBOLL.Size = new System.Drawing.Size(147, 23);
            this.btnBOLL.TabIndex = 0;
            this.btnBOLL.Tag = "4";
            this.btnBOLL.UseVisualStyleBackColor = true;
            this.btnBOLL.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnMTM
            // 
            this.btnMTM.Location = new System.Drawing.Point(378, 179);
            this.btnMTM.Name = "btnMTM";
            this.btnMTM.Size = new System.Drawing.Size(147, 23);
            this.btnMTM.TabIndex = 0;
            this.btnMTM.Tag = "20";
            this.btnMTM.UseVisualStyleBackColor = true;
            this.btnMTM.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxDMI
            // 
            this.checkBoxDMI.AutoSize = true;
            this.checkBoxDMI.Checked = true;
            this.checkBoxDMI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDMI.Location = new System.Drawing.Point(181, 155);
            this.checkBoxDMI.Name = "checkBoxDMI";
            this.checkBoxDMI.Size = new System.Drawing.Size(15, 14);
            this.checkBoxDMI.TabIndex = 2;
            this.checkBoxDMI.Tag = "12";
            this.checkBoxDMI.UseVisualStyleBackColor = true;
            // 
            // btnCR
            // 
            this.btnCR.Location = new System.Drawing.Point(378, 150);
            this.btnCR.Name = "btnCR";
            this.btnCR.Size = new System.Drawing.Size(147, 23);
            this.btnCR.TabIndex = 0;
            this.btnCR.Tag = "19";
            this.btnCR.UseVisualStyleBackColor = true;
            this.btnCR.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxEXPMA
            // 
            this.checkBoxEXPMA.AutoSize = true;
            this.checkBoxEXPMA.Checked = true;
            this.checkBoxEXPMA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEXPMA.Location = new System.Drawing.Point(4, 13);
            this.checkBoxEXPMA.Name = "checkBoxEXPMA";
            this.checkBoxEXPMA.Size = new System.Drawing.Size(15, 14);
            this.checkBoxEXPMA.TabIndex = 2;
            this.checkBoxEXPMA.Tag = "0";
            this.checkBoxEXPMA.UseVisualStyleBackColor = true;
            // 
            // btnTRIX
            // 
            this.btnTRIX.Location = new System.Drawing.Point(378, 124);
            this.btnTRIX.Name = "btnTRIX";
            this.btnTRIX.Size = new System.Drawing.Size(147, 23);
            this.btnTRIX.TabIndex = 0;
            this.btnTRIX.Tag = "18";
            this.btnTRIX.UseVisualStyleBackColor = true;
            this.btnTRIX.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxMTM
            // 
            this.checkBoxMTM.AutoSize = true;
            this.checkBoxMTM.Checked = true;
            this.checkBoxMTM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMTM.Location = new System.Drawing.Point(181, 130);
            this.checkBoxMTM.Name = "checkBoxMTM";
            this.checkBoxMTM.Size = new System.Drawing.Size(15, 14);
            this.checkBoxMTM.TabIndex = 2;
            this.checkBoxMTM.Tag = "11";
            this.checkBoxMTM.UseVisualStyleBackColor = true;
            // 
            // btnPSY
            // 
            this.btnPSY.Location = new System.Drawing.Point(378, 97);
            this.btnPSY.Name = "btnPSY";
            this.btnPSY.Size = new System.Drawing.Size(147, 23);
            this.btnPSY.TabIndex = 0;
            this.btnPSY.Tag = "17";
            this.btnPSY.UseVisualStyleBackColor = true;
            this.btnPSY.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxBIAS
            // 
            this.checkBoxBIAS.AutoSize = true;
            this.checkBoxBIAS.Checked = true;
            this.checkBoxBIAS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBIAS.Location = new System.Drawing.Point(4, 182);
            this.checkBoxBIAS.Name = "checkBoxBIAS";
            this.checkBoxBIAS.Size = new System.Drawing.Size(15, 14);
            this.checkBoxBIAS.TabIndex = 2;
            this.checkBoxBIAS.Tag = "6";
            this.checkBoxBIAS.UseVisualStyleBackColor = true;
            // 
            // btnSHORT
            // 
            this.btnSHORT.Location = new System.Drawing.Point(378, 66);
            this.btnSHORT.Name = "btnSHORT";
            this.btnSHORT.Size = new System.Drawing.Size(147, 23);
            this.btnSHORT.TabIndex = 0;
            this.btnSHORT.Tag = "16";
            this.btnSHORT.UseVisualStyleBackColor = true;
            this.btnSHORT.Visible = false;
            this.btnSHORT.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxRSI
            // 
            this.checkBoxRSI.AutoSize = true;
            this.checkBoxRSI.Checked = true;
            this.checkBoxRSI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRSI.Location = new System.Drawing.Point(181, 101);
            this.checkBoxRSI.Name = "checkBoxRSI";
            this.checkBoxRSI.Size = new System.Drawing.Size(15, 14);
            this.checkBoxRSI.TabIndex = 2;
            this.checkBoxRSI.Tag = "10";
            this.checkBoxRSI.UseVisualStyleBackColor = true;
            // 
            // btnSAR
            // 
            this.btnSAR.Location = new System.Drawing.Point(378, 37);
            this.btnSAR.Name = "btnSAR";
            this.btnSAR.Size = new System.Drawing.Size(147, 23);
            this.btnSAR.TabIndex = 0;
            this.btnSAR.Tag = "15";
            this.btnSAR.UseVisualStyleBackColor = true;
            this.btnSAR.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnBIAS
            // 
            this.btnBIAS.Location = new System.Drawing.Point(25, 148);
            this.btnBIAS.Name = "btnBIAS";
            this.btnBIAS.Size = new System.Drawing.Size(147, 23);
            this.btnBIAS.TabIndex = 0;
            this.btnBIAS.Tag = "5";
            this.btnBIAS.UseVisualStyleBackColor = true;
            this.btnBIAS.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnDDX
            // 
            this.btnDDX.Location = new System.Drawing.Point(378, 9);
            this.btnDDX.Name = "btnDDX";
            this.btnDDX.Size = new System.Drawing.Size(147, 23);
            this.btnDDX.TabIndex = 0;
            this.btnDDX.Tag = "14";
            this.btnDDX.UseVisualStyleBackColor = true;
            this.btnDDX.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnDMI
            // 
            this.btnDMI.Location = new System.Drawing.Point(202, 9);
            this.btnDMI.Name = "btnDMI";
            this.btnDMI.Size = new System.Drawing.Size(147, 23);
            this.btnDMI.TabIndex = 0;
            this.btnDMI.Tag = "7";
            this.btnDMI.UseVisualStyleBackColor = true;
            this.btnDMI.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnFRENCH
            // 
            this.btnFRENCH.Location = new System.Drawing.Point(202, 96);
            this.btnFRENCH.Name = "btnFRENCH";
            this.btnFRENCH.Size = new System.Drawing.Size(147, 23);
            this.btnFRENCH.TabIndex = 0;
            this.btnFRENCH.Tag = "10";
            this.btnFRENCH.UseVisualStyleBackColor = true;
            this.btnFRENCH.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnROC
            // 
            this.btnROC.Location = new System.Drawing.Point(202, 125);
            this.btnROC.Name = "btnROC";
            this.btnROC.Size = new System.Drawing.Size(147, 23);
            this.btnROC.TabIndex = 0;
            this.btnROC.Tag = "11";
            this.btnROC.UseVisualStyleBackColor = true;
            this.btnROC.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnVR
            // 
            this.btnVR.Location = new System.Drawing.Point(202, 67);
            this.btnVR.Name = "btnVR";
            this.btnVR.Size = new System.Drawing.Size(147, 23);
            this.btnVR.TabIndex = 0;
            this.btnVR.Tag = "9";
            this.btnVR.UseVisualStyleBackColor = true;
            this.btnVR.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // btnEXPMA
            // 
            this.btnEXPMA.Location = new System.Drawing.Point(202, 38);
            this.btnEXPMA.Name = "btnEXPMA";
            this.btnEXPMA.Size = new System.Drawing.Size(147, 23);
            this.btnEXPMA.TabIndex = 0;
            this.btnEXPMA.Tag = "8";
            this.btnEXPMA.UseVisualStyleBackColor = true;
            this.btnEXPMA.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxBOLL
            // 
            this.checkBoxBOLL.AutoSize = true;
            this.checkBoxBOLL.Checked = true;
            this.checkBoxBOLL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBOLL.Location = new System.Drawing.Point(181, 14);
            this.checkBoxBOLL.Name = "checkBoxBOLL";
            this.checkBoxBOLL.Size = new System.Drawing.Size(15, 14);
            this.checkBoxBOLL.TabIndex = 2;
            this.checkBoxBOLL.Tag = "7";
            this.checkBoxBOLL.UseVisualStyleBackColor = true;
            // 
            // checkBoxVR
            // 
            this.checkBoxVR.AutoSize = true;
            this.checkBoxVR.Checked = true;
            this.checkBoxVR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVR.Location = new System.Drawing.Point(181, 43);
            this.checkBoxVR.Name = "checkBoxVR";
            this.checkBoxVR.Size = new System.Drawing.Size(15, 14);
            this.checkBoxVR.TabIndex = 2;
            this.checkBoxVR.Tag = "8";
            this.checkBoxVR.UseVisualStyleBackColor = true;
            // 
            // btnWVAD
            // 
            this.btnWVAD.Location = new System.Drawing.Point(202, 150);
            this.btnWVAD.Name = "btnWVAD";
            this.btnWVAD.Size = new System.Drawing.Size(147, 23);
            this.btnWVAD.TabIndex = 0;
            this.btnWVAD.Tag = "12";
            this.btnWVAD.UseVisualStyleBackColor = true;
            this.btnWVAD.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // checkBoxWVAD
            // 
            this.checkBoxWVAD.AutoSize = true;
            this.checkBoxWVAD.Checked = true;
            this.checkBoxWVAD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWVAD.Location = new System.Drawing.Point(181, 72);
            this.checkBoxWVAD.Name = "checkBoxWVAD";
            this.checkBoxWVAD.Size = new System.Drawing.Size(15, 14);
            this.checkBoxWVAD.TabIndex = 2;
            this.checkBoxWVAD.Tag = "9";
            this.checkBoxWVAD.UseVisualStyleBackColor = true;
            // 
            // btnOBV
            // 
            this.btnOBV.Location = new System.Drawing.Point(202, 179);
            this.btnOBV.Name = "btnOBV";
            this.btnOBV.Size = new System.Drawing.Size(147, 23);
            this.btnOBV.TabIndex = 0;
            this.btnOBV.Tag = "13";
            this.btnOBV.UseVisualStyleBackColor = true;
            this.btnOBV.Click += new System.EventHandler(this.btnMA_Click);
            // 
            // frmScanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 451);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.tbFindString);
            this.Controls.Add(this.checkBoxIsDaily);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.checkBoxResult);
            this.Controls.Add(this.checkBoxTable);
            this.Controls.Add(this.labelFind);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnScan);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.lbProgress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmScanner";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmScanner_Load);
            this.SizeChanged += new System.EventHandler(this.frmScanner_SizeChanged);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbProgress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnMA;
        private System.Windows.Forms.Button btnKDJ;
        private System.Windows.Forms.Button btnMACD;
        private System.Windows.Forms.Button btnEXPMA;
        private System.Windows.Forms.Button btnDMI;
        private System.Windows.Forms.Button btnRSI;
        private System.Windows.Forms.Button btnBIAS;
        private System.Windows.Forms.Button btnBOLL;
        private System.Windows.Forms.Button btnCCI;
        private System.Windows.Forms.Button btnVR;
        private System.Windows.Forms.Button btnFRENCH;
        private System.Windows.Forms.Button btnROC;
        private System.Windows.Forms.Button btnWVAD;
        private System.Windows.Forms.Button btnOBV;
        private System.Windows.Forms.Label labelTime;
        /// <summary>
        /// Results grid. Rows are added only by StockInfo, and each row's Tag holds its Stock.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckBox checkBoxROC;
        private System.Windows.Forms.CheckBox checkBoxDMI;
        private System.Windows.Forms.CheckBox checkBoxMTM;
        private System.Windows.Forms.CheckBox checkBoxRSI;
        private System.Windows.Forms.CheckBox checkBoxWVAD;
        private System.Windows.Forms.CheckBox checkBoxVR;
        private System.Windows.Forms.CheckBox checkBoxBOLL;
        private System.Windows.Forms.CheckBox checkBoxBIAS;
        private System.Windows.Forms.CheckBox checkBoxTRIX;
        private System.Windows.Forms.CheckBox checkBoxKDJ;
        private System.Windows.Forms.CheckBox checkBoxMACD;
        private System.Windows.Forms.CheckBox checkBoxDDX;
        private System.Windows.Forms.CheckBox checkBoxMA;
        private System.Windows.Forms.CheckBox checkBoxEXPMA;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.CheckBox checkBoxCCI;
        private System.Windows.Forms.Button btnDDX;
        private System.Windows.Forms.CheckBox checkBoxPSY;
        private System.Windows.Forms.Button btnSAR;
        private System.Windows.Forms.CheckBox checkBoxTable;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.CheckBox checkBoxVOL;
        private System.Windows.Forms.Button btnSHORT;
        private System.Windows.Forms.TextBox tbFindString;
        private System.Windows.Forms.Label labelFind;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.CheckBox checkBoxIsDaily;
        private System.Windows.Forms.CheckBox checkBoxIsST;
        private System.Windows.Forms.CheckBox checkBoxDPO;
        private System.Windows.Forms.Button btnPSY;
        private System.Windows.Forms.CheckBox checkBoxAll;
        /// <summary>
        /// Frozen code and name columns; StockResult keeps these two when it rebuilds the columns.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.CheckBox checkBox19;
        private System.Windows.Forms.Button btnTRIX;
        private System.Windows.Forms.CheckBox checkBoxResult;
        private System.Windows.Forms.CheckBox checkBox20;
        private System.Windows.Forms.Button btnCR;
        private System.Windows.Forms.CheckBox checkBox21;
        private System.Windows.Forms.Button btnMTM;
        private System.Windows.Forms.CheckBox checkBox22;
        private System.Windows.Forms.Button btnDPO;
        private System.Windows.Forms.CheckBox checkBox23;
        private System.Windows.Forms.Button btnASI;
        private System.Windows.Forms.CheckBox checkBox24;
        private System.Windows.Forms.Button btnCYR;

        #endregion
    }
}
