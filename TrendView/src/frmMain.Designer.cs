using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Interop;
using RibbonStyle;

namespace TrendView
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Layout is suspended on every container before children are added and resumed only after
        /// all of them are attached, so nested controls are laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            DataGridViewCellStyle indicatorAlternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle indicatorHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle tradeAlternatingStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle tradeHeaderStyle = new DataGridViewCellStyle();
            infoLabel = new Label();
            mainSplitter = new Splitter();
            chartPanel = new Panel();
            mainTabControl = new TabControl();
            indicatorTabPage = new TabPage();
            indicatorGroupButton1 = new RibbonMenuButton();
            indicatorGroupButton2 = new RibbonMenuButton();
            indicatorGroupButton3 = new RibbonMenuButton();
            indicatorGroupButton4 = new RibbonMenuButton();
            indicatorCloseButton = new RibbonMenuButton();
            indicatorGrid = new DataGridView();
            indicatorNameColumn = new DataGridViewTextBoxColumn();
            indicatorValueColumn = new DataGridViewTextBoxColumn();
            indicatorImageColumn = new DataGridViewImageColumn();
            statisticsTabPage = new TabPage();
            statisticsButton = new RibbonMenuButton();
            chartSplitContainer = new SplitContainer();
            profitChart = new Basics.PLChart();
            tradeGrid = new DataGridView();
            tradeColumn1 = new DataGridViewTextBoxColumn();
            tradeColumn2 = new DataGridViewTextBoxColumn();
            tradeColumn3 = new DataGridViewTextBoxColumn();
            tradeColumn4 = new DataGridViewTextBoxColumn();
            tradeColumn5 = new DataGridViewTextBoxColumn();
            tradeColumn6 = new DataGridViewTextBoxColumn();
            tradeColumn7 = new DataGridViewTextBoxColumn();
            tradeColumn8 = new DataGridViewTextBoxColumn();
            statisticsCloseButton = new RibbonMenuButton();
            toolStripContainer = new ToolStripContainer();
            chartContainer = new Basics.ChartContainer();
            mainToolStrip = new ToolStrip();
            mouseValueButton = new ToolStripButton();
            panelToggleButton = new ToolStripButton();
            poiButton = new ToolStripButton();
            addStockButton = new ToolStripButton();
            drawToolStrip = new ToolStrip();
            zoomInButton = new ToolStripButton();
            zoomOutButton = new ToolStripButton();
            resetZoomButton = new ToolStripButton();
            drawSeparator1 = new ToolStripSeparator();
            barStyleButton = new ToolStripButton();
            candleStyleButton = new ToolStripButton();
            lineStyleButton = new ToolStripButton();
            coordinationButton = new ToolStripButton();
            drawSeparator2 = new ToolStripSeparator();
            intradayKTypeButton = new ToolStripButton();
            dailyKTypeButton = new ToolStripButton();
            weeklyKTypeButton = new ToolStripButton();
            monthlyKTypeButton = new ToolStripButton();
            openFileButton = new ToolStripButton();
            indicatorToolStrip = new ToolStrip();
            indicatorDropDownButton = new ToolStripDropDownButton();
            indicatorSeparator1 = new ToolStripSeparator();
            indicatorGroupMenuItem1 = new ToolStripMenuItem();
            group1Item1 = new ToolStripMenuItem();
            group1Item2 = new ToolStripMenuItem();
            group1Item3 = new ToolStripMenuItem();
            group1Item4 = new ToolStripMenuItem();
            group1Item5 = new ToolStripMenuItem();
            group1Item6 = new ToolStripMenuItem();
            group1Item7 = new ToolStripMenuItem();
            group1Item8 = new ToolStripMenuItem();
            group1Item9 = new ToolStripMenuItem();
            group1Item10 = new ToolStripMenuItem();
            indicatorGroupMenuItem2 = new ToolStripMenuItem();
            group2Item1 = new ToolStripMenuItem();
            group2Item2 = new ToolStripMenuItem();
            group2Item3 = new ToolStripMenuItem();
            group2Item4 = new ToolStripMenuItem();
            group2Item5 = new ToolStripMenuItem();
            group2Item6 = new ToolStripMenuItem();
            group2Item7 = new ToolStripMenuItem();
            indicatorGroupMenuItem3 = new ToolStripMenuItem();
            group3Item1 = new ToolStripMenuItem();
            group3Item2 = new ToolStripMenuItem();
            group3Item3 = new ToolStripMenuItem();
            group3Item4 = new ToolStripMenuItem();
            indicatorSeparator2 = new ToolStripSeparator();
            indicatorGroupMenuItem4 = new ToolStripMenuItem();
            group4Item1 = new ToolStripMenuItem();
            group4Item2 = new ToolStripMenuItem();
            group4Item3 = new ToolStripMenuItem();
            group4Item4 = new ToolStripMenuItem();
            group4Item5 = new ToolStripMenuItem();
            group4Item6 = new ToolStripMenuItem();
            group4Item7 = new ToolStripMenuItem();
            group4Item8 = new ToolStripMenuItem();
            group4Item9 = new ToolStripMenuItem();
            group4Item10 = new ToolStripMenuItem();
            indicatorSeparator3 = new ToolStripSeparator();
            indicatorMenuItem1 = new ToolStripMenuItem();
            indicatorMenuItem2 = new ToolStripMenuItem();
            indicatorMenuItem3 = new ToolStripMenuItem();
            clearIndicatorsButton = new ToolStripButton();
            mainMenu = new MenuStrip();
            settingsMenuItem = new ToolStripMenuItem();
            licenseMenuItem = new ToolStripMenuItem();
            analysisMenuItem = new ToolStripMenuItem();
            scannerMenuItem = new ToolStripMenuItem();
            testerMenuItem = new ToolStripMenuItem();
            reservedMenuItem = new ToolStripMenuItem();
            marketHistoryMenuItem = new ToolStripMenuItem();
            oneTesterMenuItem = new ToolStripMenuItem();
            toolsMenuItem = new ToolStripMenuItem();
            managerMenuItem = new ToolStripMenuItem();
            fftMenuItem = new ToolStripMenuItem();
            helpMenuItem = new ToolStripMenuItem();
            hhtMenuItem = new ToolStripMenuItem();
            bpAnnMenuItem = new ToolStripMenuItem();
            analysisToolMenuItem = new ToolStripMenuItem();
            pairStatisticMenuItem = new ToolStripMenuItem();
            fileMenuItem = new ToolStripMenuItem();
            viewMenuItem = new ToolStripMenuItem();
            exitMenuItem = new ToolStripMenuItem();
            homepageMenuItem = new ToolStripMenuItem();
            fileMenuSeparator = new ToolStripSeparator();
            aboutMenuItem = new ToolStripMenuItem();
            showAboutMenuItem = new ToolStripMenuItem();
            trayIcon = new NotifyIcon(components);
            statusStrip = new StatusStrip();
            updateStatusLabel = new ToolStripStatusLabel();
            receiverStatusLabel = new ToolStripStatusLabel();
            firstStockLabel = new ToolStripStatusLabel();
            secondStockCaptionLabel = new ToolStripStatusLabel();
            secondStockLabel = new ToolStripStatusLabel();
            thirdStockCaptionLabel = new ToolStripStatusLabel();
            growthIndexLabel = new ToolStripStatusLabel();
            spareImageColumn = new DataGridViewImageColumn();
            chartPanel.SuspendLayout();
            mainTabControl.SuspendLayout();
            indicatorTabPage.SuspendLayout();
            ((ISupportInitialize)indicatorGrid).BeginInit();
            statisticsTabPage.SuspendLayout();
            chartSplitContainer.Panel1.SuspendLayout();
            chartSplitContainer.Panel2.SuspendLayout();
            chartSplitContainer.SuspendLayout();
            ((ISupportInitialize)tradeGrid).BeginInit();
            toolStripContainer.ContentPanel.SuspendLayout();
            toolStripContainer.TopToolStripPanel.SuspendLayout();
            toolStripContainer.SuspendLayout();
            mainToolStrip.SuspendLayout();
            drawToolStrip.SuspendLayout();
            indicatorToolStrip.SuspendLayout();
            mainMenu.SuspendLayout();
            statusStrip.SuspendLayout();
            SuspendLayout();
            // 
            // infoLabel
            // 
            infoLabel.AutoSize = true;
            infoLabel.Location = new Point(324, 177);
            infoLabel.Name = ProcessMemoryAccess.DecryptResourceString(34056);
            infoLabel.Size = new Size(41, 12);
            infoLabel.TabIndex = 7;
            infoLabel.Text = ProcessMemoryAccess.DecryptResourceString(34062);
            // 
            // mainSplitter
            // 
            mainSplitter.Location = new Point(0, 24);
            mainSplitter.Name = ProcessMemoryAccess.DecryptResourceString(34078);
            mainSplitter.Size = new Size(3, 420);
            mainSplitter.TabIndex = 6;
            mainSplitter.TabStop = false;
            // 
            // chartPanel
            // 
            chartPanel.BackColor = Color.FromArgb(224, 224, 224);
            chartPanel.Controls.Add(mainTabControl);
            chartPanel.Location = new Point(444, 4);
            chartPanel.Name = ProcessMemoryAccess.DecryptResourceString(34100);
            chartPanel.Size = new Size(283, 336);
            chartPanel.TabIndex = 5;
            // 
            // mainTabControl
            // 
            mainTabControl.Controls.Add(indicatorTabPage);
            mainTabControl.Controls.Add(statisticsTabPage);
            mainTabControl.Dock = DockStyle.Fill;
            mainTabControl.ItemSize = new Size(21, 20);
            mainTabControl.Location = new Point(0, 0);
            mainTabControl.Multiline = true;
            mainTabControl.Name = ProcessMemoryAccess.DecryptResourceString(34126);
            mainTabControl.SelectedIndex = 0;
            mainTabControl.Size = new Size(283, 336);
            mainTabControl.TabIndex = 0;
            mainTabControl.Click += new EventHandler(OnTabIndexChanged);
            // 
            // indicatorTabPage
            // 
            indicatorTabPage.Controls.Add(indicatorGroupButton1);
            indicatorTabPage.Controls.Add(indicatorGroupButton2);
            indicatorTabPage.Controls.Add(indicatorGroupButton3);
            indicatorTabPage.Controls.Add(indicatorGroupButton4);
            indicatorTabPage.Controls.Add(indicatorCloseButton);
            indicatorTabPage.Controls.Add(indicatorGrid);
            indicatorTabPage.ForeColor = SystemColors.ActiveCaption;
            indicatorTabPage.Location = new Point(4, 24);
            indicatorTabPage.Name = ProcessMemoryAccess.DecryptResourceString(34152);
            indicatorTabPage.Padding = new Padding(3);
            indicatorTabPage.Size = new Size(275, 308);
            indicatorTabPage.TabIndex = 1;
            indicatorTabPage.Text = ProcessMemoryAccess.DecryptResourceString(34172);
            indicatorTabPage.UseVisualStyleBackColor = true;
            // 
            // indicatorGroupButton1
            // 
            ConfigureTextRibbonButton(indicatorGroupButton1,
                ProcessMemoryAccess.DecryptResourceString(34184),
                new Point(193, 4),
                ProcessMemoryAccess.DecryptResourceString(34228),
                new Size(76, 30),
                ProcessMemoryAccess.DecryptResourceString(34266),
                ProcessMemoryAccess.DecryptResourceString(34290));
            indicatorGroupButton1.Click += new EventHandler(RefreshIndicatorGrid);
            // 
            // indicatorGroupButton2
            // 
            ConfigureTextRibbonButton(indicatorGroupButton2,
                ProcessMemoryAccess.DecryptResourceString(34302),
                new Point(143, 4),
                ProcessMemoryAccess.DecryptResourceString(34346),
                new Size(44, 30),
                ProcessMemoryAccess.DecryptResourceString(34384),
                ProcessMemoryAccess.DecryptResourceString(34396));
            indicatorGroupButton2.Click += new EventHandler(RefreshIndicatorGrid);
            // 
            // indicatorGroupButton3
            // 
            ConfigureTextRibbonButton(indicatorGroupButton3,
                ProcessMemoryAccess.DecryptResourceString(34404),
                new Point(96, 4),
                ProcessMemoryAccess.DecryptResourceString(34448),
                new Size(41, 30),
                ProcessMemoryAccess.DecryptResourceString(34486),
                ProcessMemoryAccess.DecryptResourceString(34496));
            indicatorGroupButton3.Click += new EventHandler(RefreshIndicatorGrid);
            // 
            // indicatorGroupButton4
            // 
            ConfigureTextRibbonButton(indicatorGroupButton4,
                ProcessMemoryAccess.DecryptResourceString(34504),
                new Point(49, 4),
                ProcessMemoryAccess.DecryptResourceString(34548),
                new Size(41, 30),
                ProcessMemoryAccess.DecryptResourceString(34578),
                ProcessMemoryAccess.DecryptResourceString(34592));
            indicatorGroupButton4.Click += new EventHandler(RefreshIndicatorGrid);
            // 
            // indicatorCloseButton
            // 
            ConfigureIconRibbonButton(indicatorCloseButton,
                (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(34600)),
                ProcessMemoryAccess.DecryptResourceString(34636));
            indicatorCloseButton.Click += new EventHandler(OnPanelClose);
            // 
            // indicatorGrid
            // 
            indicatorGrid.AllowUserToResizeRows = false;
            indicatorAlternatingStyle.BackColor = Color.FromArgb(255, 255, 192);
            indicatorAlternatingStyle.ForeColor = Color.Black;
            indicatorAlternatingStyle.SelectionBackColor = Color.Black;
            indicatorGrid.AlternatingRowsDefaultCellStyle = indicatorAlternatingStyle;
            indicatorGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            indicatorGrid.BackgroundColor = SystemColors.Window;
            indicatorGrid.BorderStyle = BorderStyle.None;
            indicatorHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            indicatorHeaderStyle.BackColor = SystemColors.Control;
            indicatorHeaderStyle.Font = new Font(ProcessMemoryAccess.DecryptResourceString(34660), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            indicatorHeaderStyle.ForeColor = SystemColors.WindowText;
            indicatorHeaderStyle.SelectionBackColor = Color.White;
            indicatorHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            indicatorHeaderStyle.WrapMode = DataGridViewTriState.True;
            indicatorGrid.ColumnHeadersDefaultCellStyle = indicatorHeaderStyle;
            indicatorGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            indicatorGrid.Columns.AddRange(new DataGridViewColumn[] {
                indicatorNameColumn,
                indicatorValueColumn,
                indicatorImageColumn});
            indicatorGrid.Location = new Point(3, 38);
            indicatorGrid.Name = ProcessMemoryAccess.DecryptResourceString(34668);
            indicatorGrid.RowHeadersVisible = false;
            indicatorGrid.RowTemplate.Height = 23;
            indicatorGrid.Size = new Size(269, 268);
            indicatorGrid.TabIndex = 210;
            indicatorGrid.CellContentClick += new DataGridViewCellEventHandler(OnIndicatorCellClick);
            // 
            // indicatorNameColumn
            // 
            indicatorNameColumn.Frozen = true;
            indicatorNameColumn.HeaderText = ProcessMemoryAccess.DecryptResourceString(34698);
            indicatorNameColumn.Name = ProcessMemoryAccess.DecryptResourceString(34706);
            indicatorNameColumn.Width = 130;
            // 
            // indicatorValueColumn
            // 
            indicatorValueColumn.HeaderText = ProcessMemoryAccess.DecryptResourceString(34724);
            indicatorValueColumn.Name = ProcessMemoryAccess.DecryptResourceString(34736);
            indicatorValueColumn.Width = 80;
            // 
            // indicatorImageColumn
            // 
            indicatorImageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            indicatorImageColumn.FillWeight = 40f;
            indicatorImageColumn.HeaderText = ProcessMemoryAccess.DecryptResourceString(34754);
            indicatorImageColumn.Image = Properties.Resources.GetBitmap03();
            indicatorImageColumn.Name = ProcessMemoryAccess.DecryptResourceString(34762);
            indicatorImageColumn.ReadOnly = true;
            indicatorImageColumn.Resizable = DataGridViewTriState.False;
            indicatorImageColumn.Width = 35;
            // 
            // statisticsTabPage
            // 
            statisticsTabPage.Controls.Add(statisticsButton);
            statisticsTabPage.Controls.Add(chartSplitContainer);
            statisticsTabPage.Controls.Add(statisticsCloseButton);
            statisticsTabPage.ForeColor = SystemColors.ActiveCaption;
            statisticsTabPage.Location = new Point(4, 24);
            statisticsTabPage.Name = ProcessMemoryAccess.DecryptResourceString(34780);
            statisticsTabPage.Padding = new Padding(3);
            statisticsTabPage.Size = new Size(275, 308);
            statisticsTabPage.TabIndex = 0;
            statisticsTabPage.Text = ProcessMemoryAccess.DecryptResourceString(34800);
            statisticsTabPage.UseVisualStyleBackColor = true;
            // 
            // statisticsButton
            // 
            ConfigureTextRibbonButton(statisticsButton,
                ProcessMemoryAccess.DecryptResourceString(34812),
                new Point(220, 3),
                ProcessMemoryAccess.DecryptResourceString(34856),
                new Size(50, 30),
                ProcessMemoryAccess.DecryptResourceString(34894),
                ProcessMemoryAccess.DecryptResourceString(34918));
            statisticsButton.Click += new EventHandler(CalculateTradeStatistics);
            // 
            // chartSplitContainer
            // 
            chartSplitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartSplitContainer.Location = new Point(0, 36);
            chartSplitContainer.Name = ProcessMemoryAccess.DecryptResourceString(34932);
            chartSplitContainer.Orientation = Orientation.Horizontal;
            chartSplitContainer.Panel1.Controls.Add(profitChart);
            chartSplitContainer.Panel2.Controls.Add(tradeGrid);
            chartSplitContainer.Size = new Size(275, 272);
            chartSplitContainer.SplitterDistance = 68;
            chartSplitContainer.TabIndex = 205;
            // 
            // profitChart
            // 
            profitChart.BackColor = Color.White;
            profitChart.BorderStyle = BorderStyle.Fixed3D;
            profitChart.Dock = DockStyle.Fill;
            profitChart.Location = new Point(0, 0);
            profitChart.Name = ProcessMemoryAccess.DecryptResourceString(34966);
            profitChart.Size = new Size(275, 68);
            profitChart.TabIndex = 205;
            // 
            // tradeGrid
            // 
            tradeGrid.AllowUserToResizeRows = false;
            tradeAlternatingStyle.BackColor = Color.FromArgb(255, 255, 192);
            tradeAlternatingStyle.ForeColor = Color.Black;
            tradeAlternatingStyle.SelectionBackColor = Color.Black;
            tradeGrid.AlternatingRowsDefaultCellStyle = tradeAlternatingStyle;
            tradeGrid.BackgroundColor = SystemColors.Window;
            tradeGrid.BorderStyle = BorderStyle.None;
            tradeHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            tradeHeaderStyle.BackColor = SystemColors.Control;
            tradeHeaderStyle.Font = new Font(ProcessMemoryAccess.DecryptResourceString(34986), 9f, FontStyle.Regular, GraphicsUnit.Point, 134);
            tradeHeaderStyle.ForeColor = SystemColors.WindowText;
            tradeHeaderStyle.SelectionBackColor = Color.White;
            tradeHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            tradeHeaderStyle.WrapMode = DataGridViewTriState.True;
            tradeGrid.ColumnHeadersDefaultCellStyle = tradeHeaderStyle;
            tradeGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tradeGrid.Columns.AddRange(new DataGridViewColumn[] {
                tradeColumn1,
                tradeColumn2,
                tradeColumn3,
                tradeColumn4,
                tradeColumn5,
                tradeColumn6,
                tradeColumn7,
                tradeColumn8});
            tradeGrid.Dock = DockStyle.Fill;
            tradeGrid.Location = new Point(0, 0);
            tradeGrid.Name = ProcessMemoryAccess.DecryptResourceString(34994);
            tradeGrid.RowHeadersVisible = false;
            tradeGrid.RowTemplate.Height = 23;
            tradeGrid.Size = new Size(275, 200);
            tradeGrid.TabIndex = 211;
            // 
            // tradeColumn1
            // 
            tradeColumn1.HeaderText = ProcessMemoryAccess.DecryptResourceString(35024);
            tradeColumn1.Name = ProcessMemoryAccess.DecryptResourceString(35032);
            tradeColumn1.Width = 30;
            // 
            // tradeColumn2
            // 
            tradeColumn2.HeaderText = ProcessMemoryAccess.DecryptResourceString(35050);
            tradeColumn2.Name = ProcessMemoryAccess.DecryptResourceString(35058);
            tradeColumn2.Width = 80;
            // 
            // tradeColumn3
            // 
            tradeColumn3.HeaderText = ProcessMemoryAccess.DecryptResourceString(35076);
            tradeColumn3.Name = ProcessMemoryAccess.DecryptResourceString(35084);
            tradeColumn3.Width = 60;
            // 
            // tradeColumn4
            // 
            tradeColumn4.HeaderText = ProcessMemoryAccess.DecryptResourceString(35102);
            tradeColumn4.Name = ProcessMemoryAccess.DecryptResourceString(35110);
            tradeColumn4.Width = 60;
            // 
            // tradeColumn5
            // 
            tradeColumn5.HeaderText = ProcessMemoryAccess.DecryptResourceString(35128);
            tradeColumn5.Name = ProcessMemoryAccess.DecryptResourceString(35136);
            tradeColumn5.Width = 60;
            // 
            // tradeColumn6
            // 
            tradeColumn6.HeaderText = ProcessMemoryAccess.DecryptResourceString(35154);
            tradeColumn6.Name = ProcessMemoryAccess.DecryptResourceString(35162);
            tradeColumn6.Width = 80;
            // 
            // tradeColumn7
            // 
            tradeColumn7.HeaderText = ProcessMemoryAccess.DecryptResourceString(35182);
            tradeColumn7.Name = ProcessMemoryAccess.DecryptResourceString(35190);
            tradeColumn7.Width = 60;
            // 
            // tradeColumn8
            // 
            tradeColumn8.HeaderText = ProcessMemoryAccess.DecryptResourceString(35208);
            tradeColumn8.Name = ProcessMemoryAccess.DecryptResourceString(35220);
            // 
            // statisticsCloseButton
            // 
            ConfigureIconRibbonButton(statisticsCloseButton,
                (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(35240)),
                ProcessMemoryAccess.DecryptResourceString(35290));
            statisticsCloseButton.Click += new EventHandler(OnPanelClose);
            // 
            // toolStripContainer
            // 
            toolStripContainer.ContentPanel.Controls.Add(chartContainer);
            toolStripContainer.ContentPanel.Controls.Add(chartPanel);
            toolStripContainer.ContentPanel.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            toolStripContainer.ContentPanel.Size = new Size(733, 345);
            toolStripContainer.Dock = DockStyle.Fill;
            toolStripContainer.Location = new Point(0, 24);
            toolStripContainer.Name = ProcessMemoryAccess.DecryptResourceString(35328);
            toolStripContainer.Size = new Size(733, 420);
            toolStripContainer.TabIndex = 10;
            toolStripContainer.Text = ProcessMemoryAccess.DecryptResourceString(35370);
            toolStripContainer.TopToolStripPanel.Controls.Add(mainToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(drawToolStrip);
            toolStripContainer.TopToolStripPanel.Controls.Add(indicatorToolStrip);
            // 
            // chartContainer
            // 
            chartContainer.BackColor = Color.Silver;
            chartContainer.Location = new Point(84, 64);
            chartContainer.Name = ProcessMemoryAccess.DecryptResourceString(35412);
            chartContainer.Size = new Size(152, 238);
            chartContainer.TabIndex = 8;
            // 
            // mainToolStrip
            // 
            mainToolStrip.Dock = DockStyle.None;
            mainToolStrip.Items.AddRange(new ToolStripItem[] {
                mouseValueButton,
                panelToggleButton,
                poiButton,
                addStockButton});
            mainToolStrip.Location = new Point(46, 0);
            mainToolStrip.Name = ProcessMemoryAccess.DecryptResourceString(35446);
            mainToolStrip.Size = new Size(104, 25);
            mainToolStrip.TabIndex = 2;
            mainToolStrip.Text = ProcessMemoryAccess.DecryptResourceString(35470);
            // 
            // mouseValueButton
            // 
            mouseValueButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            mouseValueButton.Image = Properties.Resources.GetBitmap12();
            mouseValueButton.ImageTransparentColor = Color.Magenta;
            mouseValueButton.Name = ProcessMemoryAccess.DecryptResourceString(35494);
            mouseValueButton.Size = new Size(23, 22);
            mouseValueButton.Text = ProcessMemoryAccess.DecryptResourceString(35560);
            mouseValueButton.Click += new EventHandler(OnMouseValueToggleClick);
            // 
            // panelToggleButton
            // 
            panelToggleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            panelToggleButton.Image = Properties.Resources.GetBitmap07();
            panelToggleButton.ImageTransparentColor = Color.Magenta;
            panelToggleButton.Name = ProcessMemoryAccess.DecryptResourceString(35592);
            panelToggleButton.Size = new Size(23, 22);
            panelToggleButton.Text = ProcessMemoryAccess.DecryptResourceString(35650);
            panelToggleButton.Click += new EventHandler(OnSidePanelButtonClick);
            // 
            // poiButton
            // 
            poiButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            poiButton.Image = Properties.Resources.GetBitmap13();
            poiButton.ImageTransparentColor = Color.Magenta;
            poiButton.Name = ProcessMemoryAccess.DecryptResourceString(35662);
            poiButton.Size = new Size(23, 22);
            poiButton.Text = ProcessMemoryAccess.DecryptResourceString(35714);
            poiButton.Click += new EventHandler(OnPoiToggleClick);
            // 
            // addStockButton
            // 
            addStockButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            addStockButton.Image = Properties.Resources.GetBitmap05();
            addStockButton.ImageTransparentColor = Color.Magenta;
            addStockButton.Name = ProcessMemoryAccess.DecryptResourceString(35750);
            addStockButton.Size = new Size(23, 22);
            addStockButton.Text = ProcessMemoryAccess.DecryptResourceString(35796);
            addStockButton.Click += new EventHandler(OnAddStock);
            // 
            // drawToolStrip
            // 
            drawToolStrip.Dock = DockStyle.None;
            drawToolStrip.Items.AddRange(new ToolStripItem[] {
                zoomInButton,
                zoomOutButton,
                resetZoomButton,
                drawSeparator1,
                barStyleButton,
                candleStyleButton,
                lineStyleButton,
                coordinationButton,
                drawSeparator2,
                intradayKTypeButton,
                dailyKTypeButton,
                weeklyKTypeButton,
                monthlyKTypeButton,
                openFileButton});
            drawToolStrip.Location = new Point(3, 25);
            drawToolStrip.Name = ProcessMemoryAccess.DecryptResourceString(35816);
            drawToolStrip.Size = new Size(300, 25);
            drawToolStrip.TabIndex = 2;
            drawToolStrip.Text = ProcessMemoryAccess.DecryptResourceString(35840);
            // 
            // zoomInButton
            // 
            zoomInButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            zoomInButton.Image = Properties.Resources.GetBitmap02();
            zoomInButton.ImageTransparentColor = Color.Magenta;
            zoomInButton.Name = ProcessMemoryAccess.DecryptResourceString(35864);
            zoomInButton.Size = new Size(23, 22);
            zoomInButton.Text = ProcessMemoryAccess.DecryptResourceString(35906);
            zoomInButton.Click += new EventHandler(OnPlayBackClick);
            // 
            // zoomOutButton
            // 
            zoomOutButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            zoomOutButton.Image = Properties.Resources.GetBitmap21();
            zoomOutButton.ImageTransparentColor = Color.Magenta;
            zoomOutButton.Name = ProcessMemoryAccess.DecryptResourceString(35918);
            zoomOutButton.Size = new Size(23, 22);
            zoomOutButton.Text = ProcessMemoryAccess.DecryptResourceString(35966);
            zoomOutButton.Click += new EventHandler(OnZoomOutClick);
            // 
            // resetZoomButton
            // 
            resetZoomButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resetZoomButton.Image = Properties.Resources.GetBitmap22();
            resetZoomButton.ImageTransparentColor = Color.Magenta;
            resetZoomButton.Name = ProcessMemoryAccess.DecryptResourceString(35980);
            resetZoomButton.Size = new Size(23, 22);
            resetZoomButton.Text = ProcessMemoryAccess.DecryptResourceString(36026);
            resetZoomButton.Click += new EventHandler(OnZoomInClick);
            // 
            // drawSeparator1
            // 
            drawSeparator1.Name = ProcessMemoryAccess.DecryptResourceString(36040);
            drawSeparator1.Size = new Size(6, 25);
            // 
            // barStyleButton
            // 
            barStyleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            barStyleButton.Image = Properties.Resources.GetBitmap16();
            barStyleButton.ImageScaling = ToolStripItemImageScaling.None;
            barStyleButton.ImageTransparentColor = Color.Magenta;
            barStyleButton.Name = ProcessMemoryAccess.DecryptResourceString(36082);
            barStyleButton.Size = new Size(23, 22);
            barStyleButton.Text = ProcessMemoryAccess.DecryptResourceString(36130);
            barStyleButton.Click += new EventHandler(OnBarStyleClick);
            // 
            // candleStyleButton
            // 
            candleStyleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            candleStyleButton.Image = Properties.Resources.GetBitmap18();
            candleStyleButton.ImageScaling = ToolStripItemImageScaling.None;
            candleStyleButton.ImageTransparentColor = Color.Magenta;
            candleStyleButton.Name = ProcessMemoryAccess.DecryptResourceString(36140);
            candleStyleButton.Size = new Size(23, 22);
            candleStyleButton.Text = ProcessMemoryAccess.DecryptResourceString(36188);
            candleStyleButton.Click += new EventHandler(OnCandleStyleClick);
            // 
            // lineStyleButton
            // 
            lineStyleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            lineStyleButton.Image = Properties.Resources.GetBitmap20();
            lineStyleButton.ImageScaling = ToolStripItemImageScaling.None;
            lineStyleButton.ImageTransparentColor = Color.Magenta;
            lineStyleButton.Name = ProcessMemoryAccess.DecryptResourceString(36198);
            lineStyleButton.Size = new Size(23, 22);
            lineStyleButton.Text = ProcessMemoryAccess.DecryptResourceString(36246);
            lineStyleButton.Click += new EventHandler(OnLineStyleClick);
            // 
            // coordinationButton
            // 
            coordinationButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            coordinationButton.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(36256));
            coordinationButton.ImageTransparentColor = Color.Magenta;
            coordinationButton.Name = ProcessMemoryAccess.DecryptResourceString(36314);
            coordinationButton.Size = new Size(23, 22);
            coordinationButton.Text = ProcessMemoryAccess.DecryptResourceString(36360);
            coordinationButton.ToolTipText = ProcessMemoryAccess.DecryptResourceString(36372);
            coordinationButton.Click += new EventHandler(OnCoordinationClick);
            // 
            // drawSeparator2
            // 
            drawSeparator2.Name = ProcessMemoryAccess.DecryptResourceString(36388);
            drawSeparator2.Size = new Size(6, 25);
            // 
            // intradayKTypeButton
            // 
            intradayKTypeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            intradayKTypeButton.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(36430));
            intradayKTypeButton.ImageTransparentColor = Color.Magenta;
            intradayKTypeButton.Name = ProcessMemoryAccess.DecryptResourceString(36474);
            intradayKTypeButton.Size = new Size(23, 22);
            intradayKTypeButton.Text = ProcessMemoryAccess.DecryptResourceString(36506);
            intradayKTypeButton.Click += new EventHandler(OnIntradayClick);
            // 
            // dailyKTypeButton
            // 
            dailyKTypeButton.Checked = true;
            dailyKTypeButton.CheckState = CheckState.Checked;
            dailyKTypeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            dailyKTypeButton.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(36522));
            dailyKTypeButton.ImageTransparentColor = Color.Magenta;
            dailyKTypeButton.Name = ProcessMemoryAccess.DecryptResourceString(36566);
            dailyKTypeButton.Size = new Size(23, 22);
            dailyKTypeButton.Text = ProcessMemoryAccess.DecryptResourceString(36598);
            dailyKTypeButton.Click += new EventHandler(OnDailyClick);
            // 
            // weeklyKTypeButton
            // 
            weeklyKTypeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            weeklyKTypeButton.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(36614));
            weeklyKTypeButton.ImageTransparentColor = Color.Magenta;
            weeklyKTypeButton.Name = ProcessMemoryAccess.DecryptResourceString(36660);
            weeklyKTypeButton.Size = new Size(23, 22);
            weeklyKTypeButton.Text = ProcessMemoryAccess.DecryptResourceString(36694);
            weeklyKTypeButton.Click += new EventHandler(OnWeeklyClick);
            // 
            // monthlyKTypeButton
            // 
            monthlyKTypeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            monthlyKTypeButton.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(36710));
            monthlyKTypeButton.ImageTransparentColor = Color.Magenta;
            monthlyKTypeButton.Name = ProcessMemoryAccess.DecryptResourceString(36758);
            monthlyKTypeButton.Size = new Size(23, 22);
            monthlyKTypeButton.Text = ProcessMemoryAccess.DecryptResourceString(36794);
            monthlyKTypeButton.Click += new EventHandler(OnMonthlyClick);
            // 
            // openFileButton
            // 
            openFileButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            openFileButton.Image = Properties.Resources.GetBitmap24();
            openFileButton.ImageTransparentColor = Color.Magenta;
            openFileButton.Name = ProcessMemoryAccess.DecryptResourceString(36810);
            openFileButton.Size = new Size(23, 22);
            openFileButton.Text = ProcessMemoryAccess.DecryptResourceString(36852);
            openFileButton.Click += new EventHandler(OnOpenFile);
            // 
            // indicatorToolStrip
            // 
            indicatorToolStrip.Dock = DockStyle.None;
            indicatorToolStrip.Items.AddRange(new ToolStripItem[] {
                indicatorDropDownButton,
                clearIndicatorsButton});
            indicatorToolStrip.Location = new Point(57, 50);
            indicatorToolStrip.Name = ProcessMemoryAccess.DecryptResourceString(36870);
            indicatorToolStrip.Size = new Size(64, 25);
            indicatorToolStrip.TabIndex = 2;
            indicatorToolStrip.Text = ProcessMemoryAccess.DecryptResourceString(36894);
            // 
            // indicatorDropDownButton
            // 
            indicatorDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            indicatorDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                indicatorSeparator1,
                indicatorGroupMenuItem1,
                indicatorGroupMenuItem2,
                indicatorGroupMenuItem3,
                indicatorSeparator2,
                indicatorGroupMenuItem4,
                indicatorSeparator3,
                indicatorMenuItem1,
                indicatorMenuItem2,
                indicatorMenuItem3});
            indicatorDropDownButton.Image = Properties.Resources.GetBitmap03();
            indicatorDropDownButton.ImageTransparentColor = Color.Magenta;
            indicatorDropDownButton.Name = ProcessMemoryAccess.DecryptResourceString(36918);
            indicatorDropDownButton.Size = new Size(29, 22);
            indicatorDropDownButton.Text = ProcessMemoryAccess.DecryptResourceString(36970);
            // 
            // indicatorSeparator1
            // 
            indicatorSeparator1.Name = ProcessMemoryAccess.DecryptResourceString(36982);
            indicatorSeparator1.Size = new Size(211, 6);
            // 
            // indicatorGroupMenuItem1
            // 
            indicatorGroupMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                group1Item1,
                group1Item2,
                group1Item3,
                group1Item4,
                group1Item5,
                group1Item6,
                group1Item7,
                group1Item8,
                group1Item9,
                group1Item10});
            indicatorGroupMenuItem1.Name = ProcessMemoryAccess.DecryptResourceString(37030);
            indicatorGroupMenuItem1.Size = new Size(214, 22);
            indicatorGroupMenuItem1.Text = ProcessMemoryAccess.DecryptResourceString(37070);
            // 
            // group1Item1
            // 
            group1Item1.Name = ProcessMemoryAccess.DecryptResourceString(37082);
            group1Item1.Size = new Size(256, 22);
            group1Item1.Tag = ProcessMemoryAccess.DecryptResourceString(37172);
            group1Item1.Text = ProcessMemoryAccess.DecryptResourceString(37182);
            group1Item1.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group1Item2
            // 
            group1Item2.Name = ProcessMemoryAccess.DecryptResourceString(37248);
            group1Item2.Size = new Size(256, 22);
            group1Item2.Tag = ProcessMemoryAccess.DecryptResourceString(37314);
            group1Item2.Text = ProcessMemoryAccess.DecryptResourceString(37346);
            group1Item2.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item3
            // 
            group1Item3.Name = ProcessMemoryAccess.DecryptResourceString(37378);
            group1Item3.Size = new Size(256, 22);
            group1Item3.Tag = ProcessMemoryAccess.DecryptResourceString(37446);
            group1Item3.Text = ProcessMemoryAccess.DecryptResourceString(37480);
            group1Item3.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item4
            // 
            group1Item4.Name = ProcessMemoryAccess.DecryptResourceString(37516);
            group1Item4.Size = new Size(256, 22);
            group1Item4.Tag = ProcessMemoryAccess.DecryptResourceString(37560);
            group1Item4.Text = ProcessMemoryAccess.DecryptResourceString(37570);
            group1Item4.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group1Item5
            // 
            group1Item5.Name = ProcessMemoryAccess.DecryptResourceString(37580);
            group1Item5.Size = new Size(256, 22);
            group1Item5.Tag = ProcessMemoryAccess.DecryptResourceString(37644);
            group1Item5.Text = ProcessMemoryAccess.DecryptResourceString(37674);
            group1Item5.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item6
            // 
            group1Item6.Name = ProcessMemoryAccess.DecryptResourceString(37704);
            group1Item6.Size = new Size(256, 22);
            group1Item6.Tag = ProcessMemoryAccess.DecryptResourceString(37766);
            group1Item6.Text = ProcessMemoryAccess.DecryptResourceString(37794);
            group1Item6.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item7
            // 
            group1Item7.Name = ProcessMemoryAccess.DecryptResourceString(37824);
            group1Item7.Size = new Size(256, 22);
            group1Item7.Tag = ProcessMemoryAccess.DecryptResourceString(37890);
            group1Item7.Text = ProcessMemoryAccess.DecryptResourceString(37922);
            group1Item7.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group1Item8
            // 
            group1Item8.Name = ProcessMemoryAccess.DecryptResourceString(37954);
            group1Item8.Size = new Size(256, 22);
            group1Item8.Tag = ProcessMemoryAccess.DecryptResourceString(38016);
            group1Item8.Text = ProcessMemoryAccess.DecryptResourceString(38044);
            group1Item8.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item9
            // 
            group1Item9.Name = ProcessMemoryAccess.DecryptResourceString(38072);
            group1Item9.Size = new Size(256, 22);
            group1Item9.Tag = ProcessMemoryAccess.DecryptResourceString(38130);
            group1Item9.Text = ProcessMemoryAccess.DecryptResourceString(38154);
            group1Item9.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group1Item10
            // 
            group1Item10.Name = ProcessMemoryAccess.DecryptResourceString(38178);
            group1Item10.Size = new Size(256, 22);
            group1Item10.Tag = ProcessMemoryAccess.DecryptResourceString(38226);
            group1Item10.Text = ProcessMemoryAccess.DecryptResourceString(38240);
            group1Item10.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // indicatorGroupMenuItem2
            // 
            indicatorGroupMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
                group2Item1,
                group2Item2,
                group2Item3,
                group2Item4,
                group2Item5,
                group2Item6,
                group2Item7});
            indicatorGroupMenuItem2.Name = ProcessMemoryAccess.DecryptResourceString(38254);
            indicatorGroupMenuItem2.Size = new Size(214, 22);
            indicatorGroupMenuItem2.Text = ProcessMemoryAccess.DecryptResourceString(38294);
            // 
            // group2Item1
            // 
            group2Item1.Name = ProcessMemoryAccess.DecryptResourceString(38306);
            group2Item1.Size = new Size(208, 22);
            group2Item1.Tag = ProcessMemoryAccess.DecryptResourceString(38382);
            group2Item1.Text = ProcessMemoryAccess.DecryptResourceString(38392);
            group2Item1.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item2
            // 
            group2Item2.Name = ProcessMemoryAccess.DecryptResourceString(38442);
            group2Item2.Size = new Size(208, 22);
            group2Item2.Tag = ProcessMemoryAccess.DecryptResourceString(38510);
            group2Item2.Text = ProcessMemoryAccess.DecryptResourceString(38534);
            group2Item2.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item3
            // 
            group2Item3.Name = ProcessMemoryAccess.DecryptResourceString(38572);
            group2Item3.Size = new Size(208, 22);
            group2Item3.Tag = ProcessMemoryAccess.DecryptResourceString(38618);
            group2Item3.Text = ProcessMemoryAccess.DecryptResourceString(38630);
            group2Item3.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item4
            // 
            group2Item4.Name = ProcessMemoryAccess.DecryptResourceString(38642);
            group2Item4.Size = new Size(208, 22);
            group2Item4.Tag = ProcessMemoryAccess.DecryptResourceString(38686);
            group2Item4.Text = ProcessMemoryAccess.DecryptResourceString(38696);
            group2Item4.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item5
            // 
            group2Item5.Name = ProcessMemoryAccess.DecryptResourceString(38706);
            group2Item5.Size = new Size(208, 22);
            group2Item5.Tag = ProcessMemoryAccess.DecryptResourceString(38780);
            group2Item5.Text = ProcessMemoryAccess.DecryptResourceString(38820);
            group2Item5.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item6
            // 
            group2Item6.Name = ProcessMemoryAccess.DecryptResourceString(38860);
            group2Item6.Size = new Size(208, 22);
            group2Item6.Tag = ProcessMemoryAccess.DecryptResourceString(38916);
            group2Item6.Text = ProcessMemoryAccess.DecryptResourceString(38938);
            group2Item6.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group2Item7
            // 
            group2Item7.Name = ProcessMemoryAccess.DecryptResourceString(38964);
            group2Item7.Size = new Size(208, 22);
            group2Item7.Tag = ProcessMemoryAccess.DecryptResourceString(39006);
            group2Item7.Text = ProcessMemoryAccess.DecryptResourceString(39014);
            group2Item7.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // indicatorGroupMenuItem3
            // 
            indicatorGroupMenuItem3.DropDownItems.AddRange(new ToolStripItem[] {
                group3Item1,
                group3Item2,
                group3Item3,
                group3Item4});
            indicatorGroupMenuItem3.Name = ProcessMemoryAccess.DecryptResourceString(39022);
            indicatorGroupMenuItem3.Size = new Size(214, 22);
            indicatorGroupMenuItem3.Text = ProcessMemoryAccess.DecryptResourceString(39062);
            indicatorGroupMenuItem3.Click += new EventHandler(OnBlankClick);
            // 
            // group3Item1
            // 
            group3Item1.Name = ProcessMemoryAccess.DecryptResourceString(39072);
            group3Item1.Size = new Size(220, 22);
            group3Item1.Tag = ProcessMemoryAccess.DecryptResourceString(39158);
            group3Item1.Text = ProcessMemoryAccess.DecryptResourceString(39210);
            group3Item1.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group3Item2
            // 
            group3Item2.Name = ProcessMemoryAccess.DecryptResourceString(39264);
            group3Item2.Size = new Size(220, 22);
            group3Item2.Tag = ProcessMemoryAccess.DecryptResourceString(39308);
            group3Item2.Text = ProcessMemoryAccess.DecryptResourceString(39318);
            group3Item2.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group3Item3
            // 
            group3Item3.Name = ProcessMemoryAccess.DecryptResourceString(39328);
            group3Item3.Size = new Size(220, 22);
            group3Item3.Tag = ProcessMemoryAccess.DecryptResourceString(39372);
            group3Item3.Text = ProcessMemoryAccess.DecryptResourceString(39382);
            group3Item3.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group3Item4
            // 
            group3Item4.Name = ProcessMemoryAccess.DecryptResourceString(39392);
            group3Item4.Size = new Size(220, 22);
            group3Item4.Tag = ProcessMemoryAccess.DecryptResourceString(39442);
            group3Item4.Text = ProcessMemoryAccess.DecryptResourceString(39458);
            group3Item4.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // indicatorSeparator2
            // 
            indicatorSeparator2.Name = ProcessMemoryAccess.DecryptResourceString(39474);
            indicatorSeparator2.Size = new Size(211, 6);
            // 
            // indicatorGroupMenuItem4
            // 
            indicatorGroupMenuItem4.DropDownItems.AddRange(new ToolStripItem[] {
                group4Item1,
                group4Item2,
                group4Item3,
                group4Item4,
                group4Item5,
                group4Item6,
                group4Item7,
                group4Item8,
                group4Item9,
                group4Item10});
            indicatorGroupMenuItem4.Name = ProcessMemoryAccess.DecryptResourceString(39516);
            indicatorGroupMenuItem4.Size = new Size(214, 22);
            indicatorGroupMenuItem4.Text = ProcessMemoryAccess.DecryptResourceString(39574);
            // 
            // group4Item1
            // 
            group4Item1.Name = ProcessMemoryAccess.DecryptResourceString(39584);
            group4Item1.Size = new Size(130, 22);
            group4Item1.Tag = ProcessMemoryAccess.DecryptResourceString(39632);
            group4Item1.Text = ProcessMemoryAccess.DecryptResourceString(39646);
            group4Item1.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item2
            // 
            group4Item2.Name = ProcessMemoryAccess.DecryptResourceString(39660);
            group4Item2.Size = new Size(130, 22);
            group4Item2.Tag = ProcessMemoryAccess.DecryptResourceString(39704);
            group4Item2.Text = ProcessMemoryAccess.DecryptResourceString(39714);
            group4Item2.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item3
            // 
            group4Item3.Name = ProcessMemoryAccess.DecryptResourceString(39724);
            group4Item3.Size = new Size(130, 22);
            group4Item3.Tag = ProcessMemoryAccess.DecryptResourceString(39774);
            group4Item3.Text = ProcessMemoryAccess.DecryptResourceString(39790);
            group4Item3.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group4Item4
            // 
            group4Item4.Name = ProcessMemoryAccess.DecryptResourceString(39806);
            group4Item4.Size = new Size(130, 22);
            group4Item4.Tag = ProcessMemoryAccess.DecryptResourceString(39864);
            group4Item4.Text = ProcessMemoryAccess.DecryptResourceString(39888);
            group4Item4.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group4Item5
            // 
            group4Item5.Name = ProcessMemoryAccess.DecryptResourceString(39912);
            group4Item5.Size = new Size(130, 22);
            group4Item5.Tag = ProcessMemoryAccess.DecryptResourceString(39962);
            group4Item5.Text = ProcessMemoryAccess.DecryptResourceString(39978);
            group4Item5.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item6
            // 
            group4Item6.Name = ProcessMemoryAccess.DecryptResourceString(39994);
            group4Item6.Size = new Size(130, 22);
            group4Item6.Tag = ProcessMemoryAccess.DecryptResourceString(40048);
            group4Item6.Text = ProcessMemoryAccess.DecryptResourceString(40068);
            group4Item6.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item7
            // 
            group4Item7.Name = ProcessMemoryAccess.DecryptResourceString(40088);
            group4Item7.Size = new Size(130, 22);
            group4Item7.Tag = ProcessMemoryAccess.DecryptResourceString(40136);
            group4Item7.Text = ProcessMemoryAccess.DecryptResourceString(40150);
            group4Item7.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item8
            // 
            group4Item8.Name = ProcessMemoryAccess.DecryptResourceString(40164);
            group4Item8.Size = new Size(130, 22);
            group4Item8.Tag = ProcessMemoryAccess.DecryptResourceString(40220);
            group4Item8.Text = ProcessMemoryAccess.DecryptResourceString(40242);
            group4Item8.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // group4Item9
            // 
            group4Item9.Name = ProcessMemoryAccess.DecryptResourceString(40264);
            group4Item9.Size = new Size(130, 22);
            group4Item9.Tag = ProcessMemoryAccess.DecryptResourceString(40310);
            group4Item9.Text = ProcessMemoryAccess.DecryptResourceString(40322);
            group4Item9.Click += new EventHandler(OnAddMasterIndicatorClick);
            // 
            // group4Item10
            // 
            group4Item10.Name = ProcessMemoryAccess.DecryptResourceString(40334);
            group4Item10.Size = new Size(130, 22);
            group4Item10.Tag = ProcessMemoryAccess.DecryptResourceString(40380);
            group4Item10.Text = ProcessMemoryAccess.DecryptResourceString(40392);
            group4Item10.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // indicatorSeparator3
            // 
            indicatorSeparator3.Name = ProcessMemoryAccess.DecryptResourceString(40404);
            indicatorSeparator3.Size = new Size(211, 6);
            // 
            // indicatorMenuItem1
            // 
            indicatorMenuItem1.Name = ProcessMemoryAccess.DecryptResourceString(40446);
            indicatorMenuItem1.Size = new Size(214, 22);
            indicatorMenuItem1.Tag = ProcessMemoryAccess.DecryptResourceString(40494);
            indicatorMenuItem1.Text = ProcessMemoryAccess.DecryptResourceString(40508);
            indicatorMenuItem1.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // indicatorMenuItem2
            // 
            indicatorMenuItem2.Name = ProcessMemoryAccess.DecryptResourceString(40522);
            indicatorMenuItem2.Size = new Size(214, 22);
            indicatorMenuItem2.Tag = ProcessMemoryAccess.DecryptResourceString(40562);
            indicatorMenuItem2.Text = ProcessMemoryAccess.DecryptResourceString(40586);
            indicatorMenuItem2.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // indicatorMenuItem3
            // 
            indicatorMenuItem3.Name = ProcessMemoryAccess.DecryptResourceString(40612);
            indicatorMenuItem3.Size = new Size(214, 22);
            indicatorMenuItem3.Tag = ProcessMemoryAccess.DecryptResourceString(40652);
            indicatorMenuItem3.Text = ProcessMemoryAccess.DecryptResourceString(40700);
            indicatorMenuItem3.Click += new EventHandler(OnAddSlaveIndicatorClick);
            // 
            // clearIndicatorsButton
            // 
            clearIndicatorsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            clearIndicatorsButton.Image = Properties.Resources.GetBitmap23();
            clearIndicatorsButton.ImageTransparentColor = Color.Magenta;
            clearIndicatorsButton.Name = ProcessMemoryAccess.DecryptResourceString(40752);
            clearIndicatorsButton.Size = new Size(23, 22);
            clearIndicatorsButton.Text = ProcessMemoryAccess.DecryptResourceString(40816);
            clearIndicatorsButton.Click += new EventHandler(ClearAllIndicators);
            // 
            // mainMenu
            // 
            mainMenu.BackColor = SystemColors.ButtonFace;
            mainMenu.Items.AddRange(new ToolStripItem[] {
                settingsMenuItem,
                analysisMenuItem,
                toolsMenuItem,
                fileMenuItem,
                exitMenuItem});
            mainMenu.Location = new Point(0, 0);
            mainMenu.Name = ProcessMemoryAccess.DecryptResourceString(40848);
            mainMenu.Size = new Size(733, 24);
            mainMenu.TabIndex = 9;
            mainMenu.Text = ProcessMemoryAccess.DecryptResourceString(40872);
            // 
            // settingsMenuItem
            // 
            settingsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                licenseMenuItem});
            settingsMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(40896);
            settingsMenuItem.Size = new Size(41, 20);
            settingsMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(40942);
            // 
            // licenseMenuItem
            // 
            licenseMenuItem.Image = Properties.Resources.GetBitmap24();
            licenseMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(40950);
            licenseMenuItem.Size = new Size(94, 22);
            licenseMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41004);
            licenseMenuItem.Click += new EventHandler(OnOpenFile);
            // 
            // analysisMenuItem
            // 
            analysisMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                scannerMenuItem,
                testerMenuItem,
                reservedMenuItem,
                marketHistoryMenuItem,
                oneTesterMenuItem});
            analysisMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41012);
            analysisMenuItem.Size = new Size(41, 20);
            analysisMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41052);
            // 
            // scannerMenuItem
            // 
            scannerMenuItem.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(41060));
            scannerMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41132);
            scannerMenuItem.Size = new Size(148, 22);
            scannerMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41192);
            scannerMenuItem.ToolTipText = ProcessMemoryAccess.DecryptResourceString(41212);
            scannerMenuItem.Click += new EventHandler(ShowScanner);
            // 
            // testerMenuItem
            // 
            testerMenuItem.Image = (Image)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(41298));
            testerMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41360);
            testerMenuItem.Size = new Size(148, 22);
            testerMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41410);
            testerMenuItem.ToolTipText = ProcessMemoryAccess.DecryptResourceString(41422);
            testerMenuItem.Click += new EventHandler(ShowTester);
            // 
            // reservedMenuItem
            // 
            reservedMenuItem.Enabled = false;
            reservedMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41500);
            reservedMenuItem.Size = new Size(148, 22);
            reservedMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41550);
            // 
            // marketHistoryMenuItem
            // 
            marketHistoryMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41566);
            marketHistoryMenuItem.Size = new Size(148, 22);
            marketHistoryMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41626);
            marketHistoryMenuItem.Click += new EventHandler(ShowMarketHistory);
            // 
            // oneTesterMenuItem
            // 
            oneTesterMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41642);
            oneTesterMenuItem.Size = new Size(148, 22);
            oneTesterMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41708);
            oneTesterMenuItem.Click += new EventHandler(ShowOneTester);
            // 
            // toolsMenuItem
            // 
            toolsMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                managerMenuItem,
                fftMenuItem,
                helpMenuItem,
                hhtMenuItem,
                bpAnnMenuItem,
                analysisToolMenuItem,
                pairStatisticMenuItem});
            toolsMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41726);
            toolsMenuItem.Size = new Size(41, 20);
            toolsMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41774);
            // 
            // managerMenuItem
            // 
            managerMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41782);
            managerMenuItem.Size = new Size(166, 22);
            managerMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41834);
            managerMenuItem.Click += new EventHandler(ShowManager);
            // 
            // fftMenuItem
            // 
            fftMenuItem.Enabled = false;
            fftMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41854);
            fftMenuItem.Size = new Size(166, 22);
            fftMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41898);
            fftMenuItem.Click += new EventHandler(OnFftClick);
            // 
            // helpMenuItem
            // 
            helpMenuItem.Enabled = false;
            helpMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41912);
            helpMenuItem.Size = new Size(166, 22);
            helpMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(41958);
            helpMenuItem.Click += new EventHandler(OnWaveletClick);
            // 
            // hhtMenuItem
            // 
            hhtMenuItem.Enabled = false;
            hhtMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(41980);
            hhtMenuItem.Size = new Size(166, 22);
            hhtMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42024);
            hhtMenuItem.Click += new EventHandler(OnHhtClick);
            // 
            // bpAnnMenuItem
            // 
            bpAnnMenuItem.Enabled = false;
            bpAnnMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42038);
            bpAnnMenuItem.Size = new Size(166, 22);
            bpAnnMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42086);
            bpAnnMenuItem.Click += new EventHandler(OnBpAnnClick);
            // 
            // analysisToolMenuItem
            // 
            analysisToolMenuItem.Enabled = false;
            analysisToolMenuItem.Image = Properties.Resources.GetBitmap29();
            analysisToolMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42108);
            analysisToolMenuItem.Size = new Size(166, 22);
            analysisToolMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42160);
            analysisToolMenuItem.Click += new EventHandler(OnAnalysisToolClick);
            // 
            // pairStatisticMenuItem
            // 
            pairStatisticMenuItem.Enabled = false;
            pairStatisticMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42172);
            pairStatisticMenuItem.Size = new Size(166, 22);
            pairStatisticMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42232);
            pairStatisticMenuItem.ToolTipText = ProcessMemoryAccess.DecryptResourceString(42246);
            pairStatisticMenuItem.Click += new EventHandler(OnPairStatisticClick);
            // 
            // fileMenuItem
            // 
            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                viewMenuItem});
            fileMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42320);
            fileMenuItem.Size = new Size(41, 20);
            fileMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42370);
            // 
            // viewMenuItem
            // 
            viewMenuItem.Image = Properties.Resources.GetBitmap10();
            viewMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42378);
            viewMenuItem.Size = new Size(94, 22);
            viewMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42432);
            viewMenuItem.Click += new EventHandler(OnParameterClick);
            // 
            // exitMenuItem
            // 
            exitMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                homepageMenuItem,
                fileMenuSeparator,
                aboutMenuItem,
                showAboutMenuItem});
            exitMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42440);
            exitMenuItem.Size = new Size(41, 20);
            exitMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42486);
            // 
            // homepageMenuItem
            // 
            homepageMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42494);
            homepageMenuItem.Size = new Size(118, 22);
            homepageMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42546);
            homepageMenuItem.Click += new EventHandler(OpenHomepage);
            // 
            // fileMenuSeparator
            // 
            fileMenuSeparator.Name = ProcessMemoryAccess.DecryptResourceString(42558);
            fileMenuSeparator.Size = new Size(115, 6);
            // 
            // aboutMenuItem
            // 
            aboutMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42600);
            aboutMenuItem.Size = new Size(118, 22);
            aboutMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42644);
            aboutMenuItem.Click += new EventHandler(ShowRegister);
            // 
            // showAboutMenuItem
            // 
            showAboutMenuItem.Name = ProcessMemoryAccess.DecryptResourceString(42656);
            showAboutMenuItem.Size = new Size(118, 22);
            showAboutMenuItem.Text = ProcessMemoryAccess.DecryptResourceString(42704);
            showAboutMenuItem.Click += new EventHandler(ShowAbout);
            // 
            // trayIcon
            // 
            trayIcon.Icon = (Icon)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(42712));
            trayIcon.Text = ProcessMemoryAccess.DecryptResourceString(42748);
            trayIcon.MouseClick += new MouseEventHandler(OnTrayIconClick);
            trayIcon.MouseDoubleClick += new MouseEventHandler(OnBlankMouseClick);
            // 
            // statusStrip
            // 
            statusStrip.Items.AddRange(new ToolStripItem[] {
                updateStatusLabel,
                receiverStatusLabel,
                firstStockLabel,
                secondStockCaptionLabel,
                secondStockLabel,
                thirdStockCaptionLabel,
                growthIndexLabel});
            statusStrip.Location = new Point(0, 444);
            statusStrip.Name = ProcessMemoryAccess.DecryptResourceString(42760);
            statusStrip.Size = new Size(733, 22);
            statusStrip.TabIndex = 9;
            statusStrip.Text = ProcessMemoryAccess.DecryptResourceString(42788);
            // 
            // updateStatusLabel
            // 
            updateStatusLabel.ForeColor = Color.Red;
            updateStatusLabel.Name = ProcessMemoryAccess.DecryptResourceString(42816);
            updateStatusLabel.Size = new Size(29, 17);
            updateStatusLabel.Text = ProcessMemoryAccess.DecryptResourceString(42846);
            updateStatusLabel.Click += new EventHandler(OnReceiverToggle);
            // 
            // receiverStatusLabel
            // 
            receiverStatusLabel.Name = ProcessMemoryAccess.DecryptResourceString(42854);
            receiverStatusLabel.Size = new Size(29, 17);
            receiverStatusLabel.Text = ProcessMemoryAccess.DecryptResourceString(42878);
            receiverStatusLabel.Click += new EventHandler(OnFirstStockLabelClick);
            // 
            // firstStockLabel
            // 
            firstStockLabel.Name = ProcessMemoryAccess.DecryptResourceString(42886);
            firstStockLabel.Size = new Size(23, 17);
            firstStockLabel.Text = ProcessMemoryAccess.DecryptResourceString(42904);
            // 
            // secondStockCaptionLabel
            // 
            secondStockCaptionLabel.Name = ProcessMemoryAccess.DecryptResourceString(42914);
            secondStockCaptionLabel.Size = new Size(29, 17);
            secondStockCaptionLabel.Text = ProcessMemoryAccess.DecryptResourceString(42938);
            secondStockCaptionLabel.Click += new EventHandler(OnSecondStockLabelClick);
            // 
            // secondStockLabel
            // 
            secondStockLabel.Name = ProcessMemoryAccess.DecryptResourceString(42946);
            secondStockLabel.Size = new Size(23, 17);
            secondStockLabel.Text = ProcessMemoryAccess.DecryptResourceString(42966);
            // 
            // thirdStockCaptionLabel
            // 
            thirdStockCaptionLabel.Name = ProcessMemoryAccess.DecryptResourceString(42976);
            thirdStockCaptionLabel.Size = new Size(41, 17);
            thirdStockCaptionLabel.Text = ProcessMemoryAccess.DecryptResourceString(42998);
            thirdStockCaptionLabel.Click += new EventHandler(OnThirdStockLabelClick);
            // 
            // growthIndexLabel
            // 
            growthIndexLabel.Name = ProcessMemoryAccess.DecryptResourceString(43008);
            growthIndexLabel.Size = new Size(23, 17);
            growthIndexLabel.Text = ProcessMemoryAccess.DecryptResourceString(43032);
            // 
            // spareImageColumn
            // 
            spareImageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            spareImageColumn.FillWeight = 40f;
            spareImageColumn.HeaderText = ProcessMemoryAccess.DecryptResourceString(43042);
            spareImageColumn.Image = Properties.Resources.GetBitmap03();
            spareImageColumn.Name = ProcessMemoryAccess.DecryptResourceString(43050);
            spareImageColumn.ReadOnly = true;
            spareImageColumn.Resizable = DataGridViewTriState.False;
            // 
            // frmMain
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(733, 466);
            Controls.Add(infoLabel);
            Controls.Add(mainSplitter);
            Controls.Add(toolStripContainer);
            Controls.Add(mainMenu);
            Controls.Add(statusStrip);
            Icon = (Icon)resources.GetObject(ProcessMemoryAccess.DecryptResourceString(43102));
            KeyPreview = true;
            Name = ProcessMemoryAccess.DecryptResourceString(43126);
            Text = ProcessMemoryAccess.DecryptResourceString(43144);
            Load += new EventHandler(OnFormLoad);
            SizeChanged += new EventHandler(OnMinimizeResize);
            DragDrop += new DragEventHandler(OnFileDrop);
            DragEnter += new DragEventHandler(OnDragEnterFile);
            KeyPress += new KeyPressEventHandler(OnKeyPressSearch);
            FormClosing += new FormClosingEventHandler(SaveLayoutOnClosing);
            KeyDown += new KeyEventHandler(OnMainKeyDown);
            chartPanel.ResumeLayout(false);
            mainTabControl.ResumeLayout(false);
            indicatorTabPage.ResumeLayout(false);
            ((ISupportInitialize)indicatorGrid).EndInit();
            statisticsTabPage.ResumeLayout(false);
            chartSplitContainer.Panel1.ResumeLayout(false);
            chartSplitContainer.Panel2.ResumeLayout(false);
            chartSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)tradeGrid).EndInit();
            toolStripContainer.ContentPanel.ResumeLayout(false);
            toolStripContainer.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer.TopToolStripPanel.PerformLayout();
            toolStripContainer.ResumeLayout(false);
            toolStripContainer.PerformLayout();
            mainToolStrip.ResumeLayout(false);
            mainToolStrip.PerformLayout();
            drawToolStrip.ResumeLayout(false);
            drawToolStrip.PerformLayout();
            indicatorToolStrip.ResumeLayout(false);
            indicatorToolStrip.PerformLayout();
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private static void ApplyRibbonColors(RibbonMenuButton button)
        {
            button.Arrow = RibbonMenuButton.e_arrow.none;
            button.BackColor = Color.Transparent;
            button.ColorBase = Color.Transparent;
            // Alpha 0 keeps the base outline colour but draws it fully transparent.
            button.ColorBaseStroke = Color.FromArgb(0, 76, 76, 76);
            button.ColorOn = Color.FromArgb(255, 214, 78);
            button.ColorOnStroke = Color.FromArgb(196, 177, 118);
            button.ColorPress = Color.FromArgb(255, 128, 0);
            button.ColorPressStroke = Color.FromArgb(128, 64, 0);
            button.FlatAppearance.BorderSize = 0;
            button.FlatStyle = FlatStyle.Flat;
            button.GroupPos = RibbonMenuButton.e_groupPos.None;
            button.IsPressed = false;
            button.KeepPress = false;
            button.MaxImageSize = new Point(0, 0);
            button.MenuPos = new Point(0, 0);
            button.ShowBase = RibbonMenuButton.e_showbase.Yes;
            button.SplitButton = RibbonMenuButton.e_splitbutton.No;
            button.SplitDistance = 0;
            button.Title = "";
            button.UseVisualStyleBackColor = true;
        }

        private static void ConfigureTextRibbonButton(RibbonMenuButton button, string fontName, Point location, string name, Size size, object tag, string text)
        {
            // Anchored top-right so these buttons hold their distance from the tab page's right
            // edge when it resizes.
            button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ApplyRibbonColors(button);
            button.FadingSpeed = 20;
            button.Font = new Font(fontName, 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            button.ForeColor = SystemColors.ActiveCaption;
            button.ImageLocation = RibbonMenuButton.e_imagelocation.Left;
            button.ImageOffset = 2;
            button.Location = location;
            button.Name = name;
            button.Radius = 8;
            button.Size = size;
            button.TabIndex = 125;
            button.Tag = tag;
            button.Text = text;
        }

        /// <summary>
        /// Used for both panel close buttons; they sit at (3,3), top-left, opposite the
        /// right-anchored text buttons.
        /// </summary>
        private static void ConfigureIconRibbonButton(RibbonMenuButton button, Image image, string name)
        {
            ApplyRibbonColors(button);
            button.FadingSpeed = 35;
            button.ForeColor = SystemColors.ControlText;
            button.Image = image;
            button.ImageLocation = RibbonMenuButton.e_imagelocation.Top;
            button.ImageOffset = 0;
            button.Location = new Point(3, 3);
            button.Name = name;
            button.Radius = 6;
            button.Size = new Size(32, 30);
            button.TabIndex = 75;
        }
    }
}
