/*
 * Drives the main chart window of a stock-quote program and keeps a single shared instance of it.
 * On load it subscribes to the quote receiver and the stock container, restores the window,
 * toolstrip and chart settings from UserDefine.ini beside the executable, fills the indicator
 * grid, may start the receiver and an update check, and registers three global hotkeys. Every
 * change in the stock container refreshes three index quotes in the status bar and makes the
 * update label blink. The hotkey handler hides or restores the main window together with its child
 * windows and records which children were open so they can be reopened.
 */
using System;
using System.Windows.Forms;

namespace TrendView
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Ids returned by RegisterHotkey in OnFormLoad, which OnHotkey compares against. They stay
        /// 0 when loading returns early, but in that case no hotkey handler is subscribed either.
        /// </summary>
        int hotkeyMainId;
        int hotkeyScannerId;
        int hotkeyManagerId;

        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Splitter mainSplitter;
        private System.Windows.Forms.Panel chartPanel;
        private Basics.ChartContainer chartContainer;
        private System.Windows.Forms.ToolStripContainer toolStripContainer;
        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton mouseValueButton;
        private System.Windows.Forms.ToolStrip drawToolStrip;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton resetZoomButton;
        private System.Windows.Forms.ToolStrip indicatorToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton indicatorDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem indicatorMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem indicatorMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem indicatorMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem indicatorGroupMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem group1Item1;
        private System.Windows.Forms.ToolStripMenuItem group1Item2;
        private System.Windows.Forms.ToolStripMenuItem group1Item3;
        private System.Windows.Forms.ToolStripMenuItem group1Item4;
        private System.Windows.Forms.ToolStripMenuItem group1Item5;
        private System.Windows.Forms.ToolStripMenuItem group1Item6;
        private System.Windows.Forms.ToolStripMenuItem group1Item7;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage indicatorTabPage;
        private System.Windows.Forms.TabPage statisticsTabPage;
        private System.Windows.Forms.ToolStripMenuItem group1Item8;
        private System.Windows.Forms.ToolStripMenuItem group1Item9;
        private System.Windows.Forms.ToolStripMenuItem group1Item10;
        private System.Windows.Forms.ToolStripMenuItem indicatorGroupMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem group2Item1;
        private System.Windows.Forms.ToolStripMenuItem group2Item2;
        private System.Windows.Forms.ToolStripMenuItem group2Item3;
        private System.Windows.Forms.ToolStripMenuItem group2Item4;
        private System.Windows.Forms.ToolStripMenuItem group2Item5;
        private System.Windows.Forms.ToolStripButton panelToggleButton;
        private System.Windows.Forms.ToolStripMenuItem group2Item6;
        private System.Windows.Forms.ToolStripMenuItem group2Item7;
        private System.Windows.Forms.ToolStripMenuItem indicatorGroupMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem group3Item1;
        private System.Windows.Forms.ToolStripMenuItem group3Item2;
        private System.Windows.Forms.ToolStripMenuItem group3Item3;
        private System.Windows.Forms.ToolStripSeparator drawSeparator1;
        private System.Windows.Forms.ToolStripSeparator drawSeparator2;
        private System.Windows.Forms.ToolStripMenuItem group3Item4;
        private System.Windows.Forms.ToolStripMenuItem indicatorGroupMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem group4Item1;
        private System.Windows.Forms.ToolStripMenuItem group4Item2;
        private System.Windows.Forms.ToolStripMenuItem group4Item3;
        private System.Windows.Forms.ToolStripMenuItem group4Item4;
        private System.Windows.Forms.ToolStripMenuItem group4Item5;
        private System.Windows.Forms.ToolStripSeparator indicatorSeparator1;
        private System.Windows.Forms.ToolStripMenuItem group4Item6;
        private System.Windows.Forms.ToolStripMenuItem group4Item7;
        private System.Windows.Forms.ToolStripMenuItem group4Item8;
        private System.Windows.Forms.ToolStripMenuItem group4Item9;
        private System.Windows.Forms.ToolStripMenuItem group4Item10;
        private System.Windows.Forms.ToolStripMenuItem analysisMenuItem;
        private Basics.PLChart profitChart;
        private System.Windows.Forms.SplitContainer chartSplitContainer;
        private System.Windows.Forms.ToolStripMenuItem scannerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem marketHistoryMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oneTesterMenuItem;
        private System.Windows.Forms.ToolStripButton addStockButton;
        private System.Windows.Forms.ToolStripButton barStyleButton;
        private System.Windows.Forms.ToolStripButton candleStyleButton;
        private System.Windows.Forms.ToolStripButton lineStyleButton;
        private System.Windows.Forms.ToolStripMenuItem managerMenuItem;
        private System.Windows.Forms.DataGridView indicatorGrid;
        private RibbonStyle.RibbonMenuButton indicatorGroupButton1;
        private RibbonStyle.RibbonMenuButton indicatorGroupButton2;
        private RibbonStyle.RibbonMenuButton indicatorGroupButton3;
        private RibbonStyle.RibbonMenuButton indicatorGroupButton4;
        private RibbonStyle.RibbonMenuButton indicatorCloseButton;
        private RibbonStyle.RibbonMenuButton statisticsButton;
        private RibbonStyle.RibbonMenuButton statisticsCloseButton;
        private System.Windows.Forms.DataGridView tradeGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn indicatorNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indicatorValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn6;
        private System.Windows.Forms.ToolStripButton coordinationButton;
        private System.Windows.Forms.ToolStripButton poiButton;
        private System.Windows.Forms.DataGridViewImageColumn indicatorImageColumn;
        private System.Windows.Forms.ToolStripMenuItem reservedMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fftMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hhtMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bpAnnMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradeColumn8;
        private System.Windows.Forms.DataGridViewImageColumn spareImageColumn;
        private System.Windows.Forms.NotifyIcon trayIcon;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel receiverStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel firstStockLabel;
        private System.Windows.Forms.ToolStripStatusLabel secondStockCaptionLabel;
        private System.Windows.Forms.ToolStripStatusLabel secondStockLabel;
        private System.Windows.Forms.ToolStripStatusLabel thirdStockCaptionLabel;
        private System.Windows.Forms.ToolStripStatusLabel growthIndexLabel;
        private System.Windows.Forms.ToolStripStatusLabel updateStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem analysisToolMenuItem;
        private System.Windows.Forms.ToolStripButton openFileButton;
        private System.Windows.Forms.ToolStripButton dailyKTypeButton;
        private System.Windows.Forms.ToolStripButton weeklyKTypeButton;
        private System.Windows.Forms.ToolStripButton monthlyKTypeButton;
        private System.Windows.Forms.ToolStripSeparator indicatorSeparator2;
        private System.Windows.Forms.ToolStripSeparator indicatorSeparator3;
        private System.Windows.Forms.ToolStripMenuItem pairStatisticMenuItem;
        private System.Windows.Forms.ToolStripMenuItem homepageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAboutMenuItem;
        private System.Windows.Forms.ToolStripButton intradayKTypeButton;
        private System.Windows.Forms.ToolStripButton clearIndicatorsButton;
        private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licenseMenuItem;
        /// <summary>
        /// Backing field for Instance; it is created on first access and the same form is returned
        /// after that.
        /// </summary>
        private static frmMain instance = null;

          /// <summary>
          /// Lazily creates the form, so the constructor and InitializeComponent run on the first
          /// read of this property and not before.
          /// </summary>
          public static frmMain Instance
        {
            get
            {
                if (instance == null)
                    instance = new frmMain();
                return instance;
            }
        }

        private myStockLib.Stock currentStock = null;
        private myStockLib.KType currentKType = myStockLib.KType.Day;
        private Basics.WebQuery webQuery = new Basics.WebQuery();
        /// <summary>
        /// These six saved coordinates are read from UserDefine.ini and applied to mainToolStrip,
        /// drawToolStrip and indicatorToolStrip, in that pairing.
        /// </summary>
        private int mainFormLeft = 0;
        private int mainFormTop = 0;
        private int toolStripLeft = 0;
        private int toolStripTop = 0;
        private int indicatorStripLeft = 0;
        private int indicatorStripTop = 0;
        /// <summary>
        /// OnHotkey stores the child windows' visibility here at indexes 0 to 3 (manager, scanner,
        /// tester, detail) when it hides everything, and reads them back to restore the same set.
        /// </summary>
        private bool[] childWindowVisibility = new bool[10];
        /// <summary>
        /// Flipped on every container data change so that updateStatusLabel alternates between two
        /// greens as a sign that data is arriving.
        /// </summary>
        private bool blinkState = false;
        private bool isDragActive = true;
        /// <summary>
        /// A key window that OnHotkey closes, disposes and nulls when the main hotkey hides
        /// everything; null means none is open.
        /// </summary>
        private myStockLib.frmKey keyForm = null;
        private System.ComponentModel.IContainer components = null;

	    /// <summary>
	    /// The constructor only builds the controls and hides reservedMenuItem. Event wiring and
	    /// settings restoration wait for OnFormLoad.
	    /// </summary>
	    public frmMain()
        {
            InitializeComponent();
            reservedMenuItem.Visible = false;
        }

        /// <summary>
        /// Runs once when the form loads, and the order of its steps matters. The status-label keys
        /// come first, then the event subscriptions, then the layout and renderer. After that it
        /// reads the ini file line by line, then sets up the indicator grid, the receiver, the
        /// update check and the hotkeys.
        /// </summary>
        private  void OnFormLoad(object sender, EventArgs e)
        {
            // Each Tag holds market + code, the key used to look the index up in StockContainer.
            // The Tags must be set before the DataChanged subscription below, because that handler
            // calls Tag.ToString() and would throw on a null Tag. The three labels show the Shanghai
            // composite, the Shenzhen component and the ChiNext index.
            firstStockLabel.Tag = myStockLib.StockMarket.SH + "000001";
            secondStockLabel.Tag = myStockLib.StockMarket.SZ + "399001";
            growthIndexLabel.Tag = myStockLib.StockMarket.SZ + "399006";

            // OnReceiverStatusChanged switches the update label between a green working message
            // and a red error message.
            myStockLib.StockReceiver.Instance.StatusChanged +=
                new myStockLib.ReceiverStatusEventHandler(OnReceiverStatusChanged);

            myStockLib.StockContainer.Instance.DataChanged +=
                new myStockLib.StockContainerDataEventHandler(OnStockDataChanged);

            this.AllowDrop = true;
            // Shows a notice whenever the clock is past a fixed cutoff. Loading continues either
            // way.
            System.DateTime des = new System.DateTime(2011, 12, 31);
            if (System.DateTime.Now > des)
            {
                MessageBox.Show("产品有效期已过期！请联系 QQ 12345678 获取最新版本。", "提示");
            }
            // Setting the renderer on ToolStripManager applies to all tool strips and menus before
            // InitializeLayout arranges them.
            ToolStripManager.Renderer = new Basics.Office2007Renderer();
            InitializeLayout();

            // Keeps the path up to and including the last backslash. For example,
            // C:\App\TrendView.exe becomes C:\App\, so the ini file is looked up next to the
            // executable.
            string SourceFolder = Application.ExecutablePath;
            SourceFolder = SourceFolder.Substring(0, SourceFolder.LastIndexOf("\\") + 1);
            // If UserDefine.ini is absent, the method ends here. The master status handler, indicator
            // grid, receiver auto-start, update check and hotkeys are then never set up.
            if (System.IO.File.Exists(SourceFolder + "UserDefine.ini") == false) return;

            // The reader is closed in the finally block whether parsing succeeds or throws.
            System.IO.StreamReader sr = new System.IO.StreamReader(SourceFolder + "UserDefine.ini");
            string strLine;
            try //使用try/finally 确保sr能及时关闭
            {
                strLine = "";
                int iline;
                System.Drawing.Point pt;

                // The first line is the header SaveLayoutOnClosing writes; it holds no value.
                sr.ReadLine();

                pt = new System.Drawing.Point();
                // Each settings line has the form key=value, and Split('=')[1] takes the text
                // after the first '='. For example, "X=120" gives 120. A line with no '=' or with
                // a non-numeric value throws, which the catch below handles. The lines must come
                // in this fixed order: X, Y, width, height, then the six strip coordinates.
                pt.X = int.Parse(sr.ReadLine().Split('=')[1]);
                pt.Y = int.Parse(sr.ReadLine().Split('=')[1]);
                this.Width = int.Parse(sr.ReadLine().Split('=')[1]);
                this.Height = int.Parse(sr.ReadLine().Split('=')[1]);
                // Manual start position is required; otherwise Windows Forms ignores the Location
                // assigned next and positions the form by its default rule.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = pt;
                this.mainFormLeft = int.Parse(sr.ReadLine().Split('=')[1]);
                this.mainFormTop = int.Parse(sr.ReadLine().Split('=')[1]);
                this.toolStripLeft = int.Parse(sr.ReadLine().Split('=')[1]);
                this.toolStripTop = int.Parse(sr.ReadLine().Split('=')[1]);
                this.indicatorStripLeft = int.Parse(sr.ReadLine().Split('=')[1]);
                this.indicatorStripTop = int.Parse(sr.ReadLine().Split('=')[1]);

                // Moves the three tool strips to the restored coordinates straight away; they are
                // applied once more after the try block.
                mainToolStrip.Left = this.mainFormLeft;
                mainToolStrip.Top = this.mainFormTop;
                drawToolStrip.Left = this.toolStripLeft;
                drawToolStrip.Top = this.toolStripTop;
                indicatorToolStrip.Left = this.indicatorStripLeft;
                indicatorToolStrip.Top = this.indicatorStripTop;

                // Two boolean lines follow, parsed with bool.Parse, so they must read True or
                // False (any letter case).
                panelToggleButton.Checked = bool.Parse(sr.ReadLine().Split('=')[1]);
                chartPanel.Visible = bool.Parse(sr.ReadLine().Split('=')[1]);

                // These readers take further lines from the same stream in sequence. Each one must
                // consume exactly the lines it owns, or every later value is read from the wrong
                // line.
                chartContainer.master.fnd.ReadPara(sr);
                Document.ReadIndicatorPara(sr);
                Document.ReadLastIndicatorsNames(sr);
                // Rebuilds the recent-indicators menu from the names just read, so it must come
                // after ReadLastIndicatorsNames.
                RefreshRecentIndicatorsMenu();

                // Restores the chart's indicator panes, which uses the parameters fnd has just
                // loaded.
                chartContainer.ReadIndicators(sr, chartContainer.master.fnd);
                // The selected tab index and the splitter distance are the last two values. An
                // out-of-range value throws here, and the catch reports it.
                mainTabControl.SelectedIndex = int.Parse(sr.ReadLine().Split('=')[1]);
                chartSplitContainer.SplitterDistance = int.Parse(sr.ReadLine().Split('=')[1]);

                // Brings the toolbar buttons in line with the settings that were just loaded. All
                // three style buttons are cleared first, so at most one ends up checked.
                mouseValueButton.Checked = chartContainer.master.fnd.IsDrawMouseValue;
                lineStyleButton.Checked = false;
                candleStyleButton.Checked = false;
                barStyleButton.Checked = false;
                // Kstyle 0 selects bar style, 1 candle and 2 line. Any other value leaves all
                // three buttons unchecked.
                switch (Basics.Stock.Kstyle)
                {
                    case 0:
                        barStyleButton.Checked = true;
                        break;
                    case 1:
                        candleStyleButton.Checked = true;
                        break;
                    case 2:
                        lineStyleButton.Checked = true;
                        break;
                }
                // Only sets the button to checked; when Coordination is not 1 it keeps its
                // designer state.
                if (Basics.Stock.Coordination == 1) coordinationButton.Checked = true;
                poiButton.Checked = Basics.Stock.IsDrawPOI;

                // Redraws the main chart with the restored settings before the reader closes.
                chartContainer.master.Draw();
            }
            catch (System.Exception ex)
            {
                // Any parse error or missing line ends the reading at that point and shows the
                // exception text. Values applied before the failure remain, and the rest of
                // OnFormLoad still runs.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                sr.Close();
            }
            // Keeps the POI and mouse-value buttons in step whenever the master chart reports a
            // status change.
            chartContainer.master.OnStatusChanged += new EventHandler(OnMasterStatusChanged);

            // Applies the strip positions a second time. If reading failed before a coordinate was
            // parsed, that field is still 0 and the strip moves to 0.
            mainToolStrip.Left = this.mainFormLeft;
            mainToolStrip.Top = this.mainFormTop;
            drawToolStrip.Left = this.toolStripLeft;
            drawToolStrip.Top = this.toolStripTop;
            indicatorToolStrip.Left = this.indicatorStripLeft;
            indicatorToolStrip.Top = this.indicatorStripTop;

            // The grid is filled only from code. Users cannot add or delete rows, and columns come
            // from the designer rather than being generated.
            indicatorGrid.AllowUserToAddRows = false;
            indicatorGrid.AllowUserToDeleteRows = false;
            indicatorGrid.AutoGenerateColumns = false;
            indicatorGrid.AlternatingRowsDefaultCellStyle.BackColor = Basics.Stock.color10;

            // Creates one row per entry in Document.indicators with the indicator name and an
            // empty value cell. Each row's Tag keeps its index into that list. For example, three
            // indicators give rows tagged 0, 1 and 2.
            indicatorGrid.Rows.Clear();
            indicatorGrid.Rows.Add(Document.indicators.Count);
            for (int i = 0; i < Document.indicators.Count; i++)
            {
                indicatorGrid.Rows[i].Cells[0].Value = ((Basics.TraderObject)(Document.indicators[i])).GetName();
                indicatorGrid.Rows[i].Cells[1].Value = "";
                indicatorGrid.Rows[i].Tag = i;
            }

            // Both options come from the settings read above, so with a failed read they keep
            // whatever values they had before.
            if (Basics.Stock.IsAutoStartYJ) myStockLib.StockReceiver.Instance.StartWorking();
            if (Basics.Stock.IsKeepUpdated)
            {
                // OnUpdateDownloaded runs when the download finishes and parses webQuery.data.
                webQuery.url = "http://stockupdate.example/down/update.php";
                webQuery.OnFinished += new System.EventHandler(OnUpdateDownloaded);
                webQuery.StartDownload();
            }

            // The hotkeys are bound to this form's window handle. Ctrl+F1 is the main toggle,
            // while F4 (scanner) and F8 (manager) use no modifier. OnHotkey receives the id of the
            // key that was pressed.
            Basics.Hotkey mline = new Basics.Hotkey(this.Handle);
            hotkeyMainId = mline.RegisterHotkey((System.Windows.Forms.Keys.F1), Basics.Hotkey.KeyFlags.MOD_CONTROL);
            hotkeyScannerId = mline.RegisterHotkey((System.Windows.Forms.Keys.F4), 0);
            hotkeyManagerId = mline.RegisterHotkey((System.Windows.Forms.Keys.F8), 0);
            mline.OnHotkey += new Basics.HotkeyEventHandler(OnHotkey);
        }
        /// <summary>
        /// Handles the three registered hotkeys in separate if blocks that each test a different
        /// id. The main key hides everything when any window is showing and restores everything
        /// when all are hidden. The scanner and manager keys toggle their window only while the
        /// main window is visible.
        /// </summary>
        public void OnHotkey(int HotkeyID)
        {
            if (HotkeyID == hotkeyMainId)
            {
                // This condition is true unless every listed window is hidden, and an open key
                // window also counts as showing. For example, with the main window and scanner
                // visible, a press hides both and stores scanner=true; the next press finds all
                // hidden and shows the main window and the scanner again.
                if (!(this.Visible == false && frmManager.Instance.Visible == false
                    && frmScanner.Instance.Visible == false && frmTester.Instance.Visible == false
                    && chartContainer.master.frmDetail.Visible== false && (keyForm == null || keyForm.Visible == false)))
                {
                    // The children's states are recorded before they are hidden; otherwise
                    // childWindowVisibility would capture false for all of them.
                    this.Visible = false;
                    childWindowVisibility[0] = frmManager.Instance.Visible;
                    childWindowVisibility[1] = frmScanner.Instance.Visible;
                    childWindowVisibility[2] = frmTester.Instance.Visible;
                    childWindowVisibility[3] = chartContainer.master.frmDetail.Visible;

                    frmManager.Instance.Visible = false;
                    frmScanner.Instance.Visible = false;
                    frmTester.Instance.Visible = false;
                    chartContainer.master.frmDetail.Visible = false;
                    // The key window is closed and disposed rather than hidden, so it is not
                    // restored by the else branch.
                    if (keyForm != null)
                    {
                        keyForm.Close();
                        keyForm.Dispose();
                        keyForm = null;
                    }
                
                }
                else
                {
                    // Setting WindowState to Normal brings the main window back up even if it had
                    // been minimized. Children return to the states saved by the previous hide,
                    // which start out all false.
                    this.Visible = true;
                    this.WindowState = FormWindowState.Normal;
                    frmManager.Instance.Visible = childWindowVisibility[0];
                    frmScanner.Instance.Visible = childWindowVisibility[1];
                    frmTester.Instance.Visible = childWindowVisibility[2];
                    chartContainer.master.frmDetail.Visible = childWindowVisibility[3];

                }
            }
            if (HotkeyID == hotkeyManagerId)
            {
                // While the main window is hidden this key does nothing, so manager visibility
                // cannot drift from the state that the main toggle saved.
                if (this.Visible)
                {
                    if (frmManager.Instance.Visible)
                    {
                        frmManager.Instance.Visible = false;
                    }
                    else
                    {
                        frmManager.Instance.Visible = true;
                        frmManager.Instance.WindowState = FormWindowState.Normal;
                    }
                }
            }
            if (HotkeyID == hotkeyScannerId)
            {
                if (this.Visible )
                {
                    if (frmScanner.Instance.Visible)
                    {
                        frmScanner.Instance.Visible = false;                      
                    }
                    else
                    {
                        frmScanner.Instance.Visible = true;
                        frmScanner.Instance.WindowState = FormWindowState.Normal;                        
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes each index label whose key is present in the container; a missing key leaves
        /// that label unchanged. The text shows the latest price, the change from the previous
        /// close and the percentage. For example, New 2950 and Close 3000 give "2950.00 -50
        /// (-1.67%)" in dark green, while a price at or above the close is shown in red.
        /// </summary>
        private void OnStockDataChanged(object c, System.EventArgs e)
        {
            if (myStockLib.StockContainer.Instance.ContainsKey(firstStockLabel.Tag.ToString()))
            {
                myStockLib.ReportData rp = myStockLib.StockContainer.Instance[firstStockLabel.Tag.ToString()].
                    Report;
                firstStockLabel.Text = string.Format("{0:0.00} {1} ({2:0.00}%)", rp.New, rp.New - rp.Close,
                    (rp.New - rp.Close) * 100f / rp.Close);
                firstStockLabel.ForeColor = rp.New < rp.Close ? System.Drawing.Color.DarkGreen : System.Drawing.Color.Red;
            }

            if (myStockLib.StockContainer.Instance.ContainsKey(secondStockLabel.Tag.ToString()))
            {
                myStockLib.ReportData rp = myStockLib.StockContainer.Instance[secondStockLabel.Tag.ToString()].
                    Report;
                secondStockLabel.Text = string.Format("{0:0.00} {1} ({2:0.00}%)", rp.New, rp.New - rp.Close,
                    (rp.New - rp.Close) * 100f / rp.Close);
                secondStockLabel.Text = string.Format("{0:0.00} {1} ({2:0.00}%)", rp.New, rp.New - rp.Close,
                    (rp.New - rp.Close) * 100f / rp.Close);
                secondStockLabel.ForeColor = rp.New < rp.Close ? System.Drawing.Color.DarkGreen : System.Drawing.Color.Red;
            }

            if (myStockLib.StockContainer.Instance.ContainsKey(growthIndexLabel.Tag.ToString()))
            {
                myStockLib.ReportData rp = myStockLib.StockContainer.Instance[growthIndexLabel.Tag.ToString()].
                    Report;
                // This label formats the change with three decimals, while the other two print the
                // raw value.
                growthIndexLabel.Text = string.Format("{0:0.00} {1:0.000} ({2:0.00}%)", rp.New, rp.New - rp.Close,
                    (rp.New - rp.Close) * 100f / rp.Close);
                growthIndexLabel.ForeColor = rp.New < rp.Close ? System.Drawing.Color.DarkGreen : System.Drawing.Color.Red;
            }

            // Toggles on every event, so the label colour alternates between two greens while
            // updates keep arriving.
            blinkState = !blinkState;
            if (blinkState)
            { updateStatusLabel.ForeColor = System.Drawing.Color.Green; }
            else
            { updateStatusLabel.ForeColor = System.Drawing.Color.LightGreen; }
        }
        /// <summary>
        /// Reflects the receiver state in the status label: e.IsWorking selects the green receiving
        /// text, and any other state gives the red text.
        /// </summary>
        private void OnReceiverStatusChanged(object c, 
            myStockLib.ReceiverStatusEventArgs e)
        {
            if (e.IsWorking)
            {
                updateStatusLabel.Text = "接收数据中";
                updateStatusLabel.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                updateStatusLabel.Text = "未经授权或未登录!";
                updateStatusLabel.ForeColor = System.Drawing.Color.Red;
            }
        }

        private void OnUpdateDownloaded(object c, System.EventArgs e)
        {
            if (webQuery.data != "")
            {
                string[] reg = webQuery.data.Split('\n');
                if (int.Parse(reg[0]) == 1)
                {
                    if (int.Parse(reg[1]) > Document.VerDate)
                    {
                        string msg = "";
                        for (int i = 2; i < reg.Length; i++)
                        {
                            msg = msg + reg[i] + "\r\n";
                        }

                        MessageBox.Show(msg, "系统升级提示");
                    }
                }
            }

        }

        /// <summary>
        /// Re-reads both flags from the chart and its settings, so the buttons follow changes made
        /// inside the chart.
        /// </summary>
        private void OnMasterStatusChanged(object sender, EventArgs e)
        {
            poiButton.Checked = Basics.Stock.IsDrawPOI;
            mouseValueButton.Checked = chartContainer.master.fnd.IsDrawMouseValue;
        }
    }
}
