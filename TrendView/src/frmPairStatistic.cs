/*
 * Ranks how closely each of a batch of chosen series files tracks one reference file, using
 * Spearman rank correlation of returns. It shows one grid row per file with the correlation, the
 * recent percentage change and the last close. Choosing files fills listXML and rebuilds the grid,
 * tagging each row with its list index. The run button starts a worker thread that hands the whole
 * computation back to the UI thread, which stays responsive through Application.DoEvents and stops
 * once KeepGoing turns false. Clicking a row's name or its button loads that file into the chart
 * tab.
 */
using System;
using Basics;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace TrendView
{
    public class frmPairStatistic : Form
    {
        /// <summary>
        /// Set anew on every run; it only marshals work onto the UI thread.
        /// </summary>
        Thread thread;
        private IContainer components = null;
        private Button btExec;
        private FolderBrowserDialog folderBrowserDialog1;
        private ProgressBar progressBar1;
        private Label label6;
        private TextBox tbPathXML3S;
        private Button btReadFolderXML3S;
        private TextBox tbPeriods;
        private Button btClear;
        private TextBox tbPreDays;
        private DataGridView dataCompare;
        private DataGridViewTextBoxColumn 代码;
        private DataGridViewTextBoxColumn 名称;
        private DataGridViewTextBoxColumn 相关系数;
        private DataGridViewTextBoxColumn 时间区间;
        private DataGridViewTextBoxColumn 累计涨跌;
        private DataGridViewTextBoxColumn 股价;
        private Label label2;
        private Label label1;
        private SplitContainer splitContainer1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private CheckBox checkBoxViewDataCompare;
        private TabControl tabControl2;
        private TabPage tabPage3;
        private ChartContainer chartContainer1;
        /// <summary>
        /// Paths of the compared files; a grid row's Tag is an index into this list.
        /// </summary>
        public List<string> listXML = new List<string>();
        /// <summary>
        /// Checked once per file in calcPearson, so clearing it stops the loop before the next file
        /// is read.
        /// </summary>
        public bool KeepGoing = true;
        bool m_isRunning = false;

        public frmPairStatistic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The button's text doubles as the run state: the start caption means idle, anything else
        /// means running.
        /// </summary>
        private void btExec_Click(object sender, EventArgs e)
        {
            if (btExec.Text == "计算相关系数")
            {
                thread = new Thread(executeThread);
                btExec.Text = "中断执行";
                btExec.ForeColor = Color.Red;
                KeepGoing = true;
                thread.Start();
                // Unchecking collapses the grid panel through
                // checkBoxViewDataCompare_CheckedChanged while the run is going.
                this.checkBoxViewDataCompare.Checked = false;
            }
            else
            {
                btExec.Text = "计算相关系数";
                btExec.ForeColor = Color.Green;
                KeepGoing = false;
                thread.Abort();
                this.checkBoxViewDataCompare.Checked = true;
            }
        }

        /// <summary>
        /// Both handlers run on the UI thread through Invoke, in order, so the finish handler runs
        /// only after calcPearson has returned or thrown.
        /// </summary>
        private void executeThread()
        {
            EventHandler eve = new EventHandler(calcPearsonThread);
            this.Invoke(eve);
            eve = new EventHandler(calcPearsonThreadFinished);
            this.Invoke(eve);
        }

        /// <summary>
        /// Any exception from calcPearson ends the run here without a message, and
        /// calcPearsonThreadFinished still runs afterwards.
        /// </summary>
        private void calcPearsonThread(object sender, EventArgs e)
        {
            try
            {
                calcPearson();
            }
            catch
            {
            }
        }

        private void calcPearsonThreadFinished(object sender, EventArgs e)
        {
            btExec.Text = "计算相关系数";
            btExec.ForeColor = Color.Green;
            this.checkBoxViewDataCompare.Checked = true;
        }

        /// <summary>
        /// Both text boxes must hold integers, or int.Parse throws and the run ends through the
        /// catch in calcPearsonThread. If the reference has fewer closes than periods, nothing is
        /// compared and only the reset at the end runs.
        /// </summary>
        private void calcPearson()
        {
            int preDays = int.Parse(tbPreDays.Text);
            int periods = int.Parse(tbPeriods.Text);

            m_isRunning = true;

            Stock stock1 = new Stock();
            Stock stock2 = new Stock();

            // Start time for the elapsed minutes in the progress label: milliseconds / 60000.
            int tickB = Environment.TickCount;

            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = listXML.Count;
            this.progressBar1.Value = 0;

            stock1.ReadFile(tbPathXML3S.Text, "", "");
            stock1.Cal_Returns();

            if (stock1.dataClose.Count >= periods)
            {
                // Reference returns keyed by their labels; balancing once here serves every lookup
                // in the loop below.
                BinaryTree<IndexData> indexData1 = new BinaryTree<IndexData>();
                IndexData indexData;
                for (int i = 0; i < stock1.datalables.Count; i++)
                {
                    indexData = new IndexData();
                    indexData.Key = stock1.datalables[i];
                    indexData.Value = stock1.dataReturns[i];
                    indexData1.Insert(indexData);
                }
                indexData1.BalanceTree();

                for (int j = 0; j < listXML.Count; j++)
                {
                    this.progressBar1.Value = j;
                    // For example, j = 5 of 20 after 90000 ms gives "5/20  25.00%" and "1.50"
                    // minutes.
                    label6.Text = j + "/" + listXML.Count + "  " + (((double)j / listXML.Count) * 100).ToString("f2") + "%, 计算时间: " + ((Environment.TickCount - tickB) / 60000.0).ToString("f2") + "分";
                    // Pumps pending messages so a click on the stop button can clear KeepGoing
                    // mid-run.
                    Application.DoEvents();
                    if (!KeepGoing) break;

                    // ReadFile sets no name, so the file name stands for it.
                    stock2.Initial();
                    // The same stock2 object is reused for every file, so Initial is called first.
                    stock2.ReadFile(listXML[j], "", "");
                    stock2.Name = Path.GetFileNameWithoutExtension(listXML[j]);
                    stock2.Cal_Returns();
                    if (stock2.dataClose.Count < periods) continue;
                    if (stock2.Name == "") continue;

                    double close1 = stock2.dataClose[stock2.dataClose.Count - 1];
                    // preDays must be smaller than the number of closes, or this index throws and
                    // the run ends.
                    double close2 = stock2.dataClose[stock2.dataClose.Count - 1 - preDays];

                    // Percentage change over preDays bars: a close of 11 against 10 gives 10.
                    double returns = (close1 - close2) / close2 * 100;

                    List<double> list1 = new List<double>();
                    List<double> list2 = new List<double>();
                    Stock.GetDataInCommon(ref indexData1, stock2, ref list1, ref list2);
                    if (list1.Count == 0) continue;
                    // Files sharing no points with the reference, or giving lists of unequal
                    // length, get no result and keep their empty cells.
                    if (list2.Count != list1.Count) continue;

                    double r = Correlation.spearmanrankcorrelation(list1.ToArray(), list2.ToArray(), list1.Count); /* spearman秩相关系数 */

                    string t = listXML[j];
                    string filename = Path.GetFileNameWithoutExtension(t);
                    string symbol = filename.Split('.')[0];
                    // The row for listXML[j] is the one whose Tag is j, set by refrushDataGridView,
                    // so a sorted grid gets each result in its file's row. The first six characters
                    // are the code, and the rest of the part before the first dot is the name, e.g.
                    // "000001ABC.x.xml" gives "000001" and "ABC". File names shorter than six
                    // characters throw.
                    DataGridViewRow gridRow = dataCompare.Rows.Cast<DataGridViewRow>().First(x => (int)x.Tag == j);
                    gridRow.Cells[0].Value = filename.Substring(0, 6);
                    gridRow.Cells[1].Value = symbol.Substring(6, symbol.Length - 6);
                    // The last column is the button column, and its cell text is the name.
                    gridRow.Cells[gridRow.Cells.Count - 1].Value = symbol.Substring(6, symbol.Length - 6);
                    // Rounded to four places by formatting and parsing back, so the cell holds a
                    // number rather than text.
                    gridRow.Cells[2].Value = Double.Parse(r.ToString("f4"));
                    gridRow.Cells[2].Style.ForeColor = Color.White;
                    gridRow.Cells[2].Style.BackColor = get_string_color(r);
                    // Characters 4 to 7 of the first and last labels of the preDays window, joined
                    // by "至".
                    gridRow.Cells[3].Value = stock2.datalables[stock2.datalables.Count - 1 - preDays].Substring(4, 4) + "至" + stock2.datalables[stock2.datalables.Count - 1].Substring(4, 4);
                    gridRow.Cells[4].Value = Double.Parse(returns.ToString("f2"));
                    gridRow.Cells[4].Style.ForeColor = Color.White;
                    gridRow.Cells[4].Style.BackColor = get_num_color(returns);
                    gridRow.Cells[5].Value = stock2.dataClose[stock2.dataClose.Count - 1];
                    // Moves the selection to the row just filled so the grid scrolls along with
                    // progress.
                    dataCompare.CurrentCell = gridRow.Cells[0];
                }
            }
            this.progressBar1.Value = 0;
            label6.Text = "";
            m_isRunning = false;
        }

        /// <summary>
        /// Colour bands for a correlation: 0.65 gives DarkGreen, 0.1 Black, -0.5 DarkRed. The range
        /// from -0.3 up to 0.6 is Black through two branches, and NaN fails every test and falls
        /// through to Red.
        /// </summary>
        private Color get_string_color(double x)
        {
            Color c;
            if (x >= 0.8) c = Color.Green;
            else if (x >= 0.6) c = Color.DarkGreen;
            else if (x >= 0.3) c = Color.Black;
            else if (x >= -0.3) c = Color.Black;
            else if (x >= -0.6) c = Color.DarkRed;
            else c = Color.Red;
            return c;
        }

        /// <summary>
        /// Colour bands for a percentage change: 10 gives Green, 2 DarkGreen, 0.5 Black, -1
        /// DarkRed, and -2 or lower Red.
        /// </summary>
        private Color get_num_color(double x)
        {
            Color c;
            if (x >= 3) c = Color.Green;
            else if (x >= 1.5) c = Color.DarkGreen;
            else if (x >= 0) c = Color.Black;
            else if (x >= -1.5) c = Color.DarkRed;
            else c = Color.Red;
            return c;
        }

        /// <summary>
        /// Replaces the alternating row colour set by InitializeComponent.
        /// </summary>
        private void frmCompare2_Load(object sender, EventArgs e)
        {
            dataCompare.AlternatingRowsDefaultCellStyle.BackColor = Stock.color10;
        }

        /// <summary>
        /// Only stores the reference path; the file is read when calcPearson starts.
        /// </summary>
        private void btReadFolderXML3S_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "数据文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbPathXML3S.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Replaces the whole list. Columns are rebuilt before the rows are filled because
        /// refrushDataGridView writes into the last column, which must be the button column.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "XML文件(*.XML)|*.XML|所有文件(*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = false;
            openFileDialog1.Multiselect = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                listXML.Clear();
                foreach (string s in openFileDialog1.FileNames)
                {
                    listXML.Add(s);
                }
                setDataGirdView();
                refrushDataGridView();
                checkBoxViewDataCompare.Checked = true;
            }
        }

        /// <summary>
        /// Discards the designer columns for six text columns plus a button column; calcPearson and
        /// dataCompare_CellContentClick rely on indexes 0 to 5 and on the button being last.
        /// </summary>
        private void setDataGirdView()
        {
            dataCompare.AllowUserToAddRows = false;
            dataCompare.AllowUserToDeleteRows = false;
            dataCompare.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn col_code = new DataGridViewTextBoxColumn();
            col_code.Width = 80;
            DataGridViewTextBoxColumn col_code1 = new DataGridViewTextBoxColumn();
            col_code1.Width = 80;
            DataGridViewTextBoxColumn col_correlation = new DataGridViewTextBoxColumn();
            col_correlation.Width = 80;
            DataGridViewTextBoxColumn col_date = new DataGridViewTextBoxColumn();
            col_date.Width = 80;
            DataGridViewTextBoxColumn col_returns = new DataGridViewTextBoxColumn();
            col_returns.Width = 80;
            DataGridViewTextBoxColumn col_close = new DataGridViewTextBoxColumn();
            col_close.Width = 80;

            col_code.HeaderText = "代码";
            col_code.Frozen = true;
            col_code1.HeaderText = "名称";
            col_code1.Frozen = true;
            col_correlation.HeaderText = "相关系数";
            col_date.HeaderText = "时间区间";
            col_returns.HeaderText = "累计涨跌幅";
            col_close.HeaderText = "股价";

            dataCompare.Columns.Clear();
            dataCompare.Columns.AddRange(new DataGridViewTextBoxColumn[] {
                col_code,
                col_code1,
                col_correlation,
                col_date,
                col_returns,
                col_close});

            DataGridViewButtonColumn datc = new DataGridViewButtonColumn();
            datc.HeaderText = "详细";
            datc.Text = "详细";
            datc.ReadOnly = true;
            datc.Width = 80;
            dataCompare.Columns.Add(datc);

        }

        /// <summary>
        /// With an empty list it returns before clearing, so earlier rows stay.
        /// </summary>
        private void refrushDataGridView()
        {
            if (listXML.Count == 0) return;
            dataCompare.Rows.Clear();
            dataCompare.Rows.Add(listXML.Count);
            for (int i = 0; i < listXML.Count; i++)
            {
                string t = listXML[i];
                string filename = Path.GetFileNameWithoutExtension(t);
                string symbol = filename.Split('.')[0];
                // File name "000001ABC.x.xml" gives code "000001" and name "ABC". The code comes
                // from the whole file name and the name from the part before the first dot.
                dataCompare.Rows[i].Cells[0].Value = filename.Substring(0, 6);
                dataCompare.Rows[i].Cells[1].Value = symbol.Substring(6, symbol.Length - 6);

                // Ties the row to its list index, so lookups still work after the user sorts the
                // grid.
                dataCompare.Rows[i].Tag = i;

                dataCompare.Rows[i].Cells[dataCompare.Rows[i].Cells.Count - 1].Value = symbol.Substring(6, symbol.Length - 6);
            }
        }

        /// <summary>
        /// Reacts only to the name column or the button column; a row index of -1 is the header.
        /// </summary>
        private void dataCompare_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int col = e.ColumnIndex;
            int row = e.RowIndex;
            if ((col == 1 || col == dataCompare.Columns.Count - 1) && (row >= 0 && listXML.Count > 0))
            {
                // Goes through the row's Tag instead of its position, because sorting reorders
                // rows.
                int index = int.Parse(dataCompare.Rows[row].Tag.ToString());
                string file = listXML[index];

                this.chartContainer1.master.ReadDataWithoutDraw(file);
                // Index 1 is the chart tab holding chartContainer1.
                this.tabControl1.SelectedIndex = 1;
            }
        }

        private void checkBoxViewDataCompare_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked hides the grid panel; checked shows it.
            splitContainer1.Panel1Collapsed = !checkBoxViewDataCompare.Checked;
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
        /// Default periods are 60 and default change days 20. The six designer columns are replaced
        /// by setDataGirdView once files are chosen.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmPairStatistic));
            this.btExec = new Button();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.progressBar1 = new ProgressBar();
            this.label6 = new Label();
            this.tbPathXML3S = new TextBox();
            this.btReadFolderXML3S = new Button();
            this.tbPeriods = new TextBox();
            this.dataCompare = new DataGridView();
            this.代码 = new DataGridViewTextBoxColumn();
            this.名称 = new DataGridViewTextBoxColumn();
            this.相关系数 = new DataGridViewTextBoxColumn();
            this.时间区间 = new DataGridViewTextBoxColumn();
            this.累计涨跌 = new DataGridViewTextBoxColumn();
            this.股价 = new DataGridViewTextBoxColumn();
            this.btClear = new Button();
            this.tbPreDays = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.splitContainer1 = new SplitContainer();
            this.tabControl2 = new TabControl();
            this.tabPage3 = new TabPage();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.checkBoxViewDataCompare = new CheckBox();
            this.chartContainer1 = new ChartContainer();
            ((ISupportInitialize)(this.dataCompare)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExec
            // 
            this.btExec.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btExec.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btExec.ForeColor = Color.Green;
            this.btExec.ImageAlign = ContentAlignment.MiddleLeft;
            this.btExec.ImageIndex = 2;
            this.btExec.Location = new Point(589, 183);
            this.btExec.Name = "btExec";
            this.btExec.Size = new Size(114, 49);
            this.btExec.TabIndex = 8;
            this.btExec.Text = "计算相关系数";
            this.btExec.UseVisualStyleBackColor = true;
            this.btExec.Click += new EventHandler(this.btExec_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.progressBar1.Location = new Point(589, 317);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(112, 23);
            this.progressBar1.Style = ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 204;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("宋体", 9F);
            this.label6.ForeColor = Color.Green;
            this.label6.Location = new Point(591, 301);
            this.label6.Name = "label6";
            this.label6.Size = new Size(11, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "";
            // 
            // tbPathXML3S
            // 
            this.tbPathXML3S.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbPathXML3S.Location = new Point(6, 6);
            this.tbPathXML3S.Name = "tbPathXML3S";
            this.tbPathXML3S.Size = new Size(504, 21);
            this.tbPathXML3S.TabIndex = 5;
            // 
            // btReadFolderXML3S
            // 
            this.btReadFolderXML3S.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btReadFolderXML3S.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btReadFolderXML3S.ForeColor = Color.Black;
            this.btReadFolderXML3S.ImageAlign = ContentAlignment.MiddleLeft;
            this.btReadFolderXML3S.ImageIndex = 0;
            this.btReadFolderXML3S.Location = new Point(516, 6);
            this.btReadFolderXML3S.Name = "btReadFolderXML3S";
            this.btReadFolderXML3S.Size = new Size(55, 21);
            this.btReadFolderXML3S.TabIndex = 6;
            this.btReadFolderXML3S.Text = "浏览...";
            this.btReadFolderXML3S.UseVisualStyleBackColor = true;
            this.btReadFolderXML3S.Click += new EventHandler(this.btReadFolderXML3S_Click);
            // 
            // tbPeriods
            // 
            this.tbPeriods.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbPeriods.Location = new Point(592, 156);
            this.tbPeriods.Name = "tbPeriods";
            this.tbPeriods.Size = new Size(81, 21);
            this.tbPeriods.TabIndex = 209;
            this.tbPeriods.Text = "60";
            // 
            // dataCompare
            // 
            this.dataCompare.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = Color.Black;
            this.dataCompare.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataCompare.BackgroundColor = SystemColors.Window;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dataCompare.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataCompare.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataCompare.Columns.AddRange(new DataGridViewColumn[] {
                this.代码,
                this.名称,
                this.相关系数,
                this.时间区间,
                this.累计涨跌,
                this.股价});
            this.dataCompare.Dock = DockStyle.Fill;
            this.dataCompare.Location = new Point(3, 3);
            this.dataCompare.Name = "dataCompare";
            this.dataCompare.RowHeadersVisible = false;
            this.dataCompare.RowTemplate.Height = 23;
            this.dataCompare.Size = new Size(571, 245);
            this.dataCompare.TabIndex = 209;
            this.dataCompare.CellContentClick += new DataGridViewCellEventHandler(this.dataCompare_CellContentClick);
            // 
            // 代码
            // 
            this.代码.HeaderText = "代码";
            this.代码.Name = "代码";
            // 
            // 名称
            // 
            this.名称.HeaderText = "名称";
            this.名称.Name = "名称";
            // 
            // 相关系数
            // 
            this.相关系数.HeaderText = "相关系数";
            this.相关系数.Name = "相关系数";
            // 
            // 时间区间
            // 
            this.时间区间.HeaderText = "时间区间";
            this.时间区间.Name = "时间区间";
            // 
            // 累计涨跌
            // 
            this.累计涨跌.HeaderText = "累计涨跌";
            this.累计涨跌.Name = "累计涨跌";
            // 
            // 股价
            // 
            this.股价.HeaderText = "股价";
            this.股价.Name = "股价";
            // 
            // btClear
            // 
            this.btClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btClear.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btClear.ForeColor = Color.Green;
            this.btClear.ImageAlign = ContentAlignment.MiddleLeft;
            this.btClear.ImageIndex = 2;
            this.btClear.Location = new Point(589, 24);
            this.btClear.Name = "btClear";
            this.btClear.Size = new Size(114, 49);
            this.btClear.TabIndex = 213;
            this.btClear.Text = "选择文件";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new EventHandler(this.btAdd_Click);
            // 
            // tbPreDays
            // 
            this.tbPreDays.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbPreDays.Location = new Point(591, 98);
            this.tbPreDays.Name = "tbPreDays";
            this.tbPreDays.Size = new Size(81, 21);
            this.tbPreDays.TabIndex = 209;
            this.tbPreDays.Text = "20";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(589, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(83, 12);
            this.label2.TabIndex = 214;
            this.label2.Text = "累计涨跌天数";
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(590, 139);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 214;
            this.label1.Text = "计算周期";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainer1.Location = new Point(1, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl2);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new Size(585, 505);
            this.splitContainer1.SplitterDistance = 276;
            this.splitContainer1.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Dock = DockStyle.Fill;
            this.tabControl2.Location = new Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(585, 276);
            this.tabControl2.TabIndex = 210;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.dataCompare);
            this.tabPage3.Location = new Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new Padding(3);
            this.tabPage3.Size = new Size(577, 251);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "相关系数";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(585, 225);
            this.tabControl1.TabIndex = 210;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tbPathXML3S);
            this.tabPage1.Controls.Add(this.btReadFolderXML3S);
            this.tabPage1.Location = new Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(577, 200);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "设置";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.chartContainer1);
            this.tabPage2.Location = new Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new Size(577, 200);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "图表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxViewDataCompare
            // 
            this.checkBoxViewDataCompare.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBoxViewDataCompare.AutoSize = true;
            this.checkBoxViewDataCompare.Checked = true;
            this.checkBoxViewDataCompare.CheckState = CheckState.Checked;
            this.checkBoxViewDataCompare.Location = new Point(592, 251);
            this.checkBoxViewDataCompare.Name = "checkBoxViewDataCompare";
            this.checkBoxViewDataCompare.Size = new Size(72, 16);
            this.checkBoxViewDataCompare.TabIndex = 216;
            this.checkBoxViewDataCompare.Tag = "显示列表";
            this.checkBoxViewDataCompare.Text = "显示列表";
            this.checkBoxViewDataCompare.UseVisualStyleBackColor = true;
            this.checkBoxViewDataCompare.CheckedChanged += new EventHandler(this.checkBoxViewDataCompare_CheckedChanged);
            // 
            // chartContainer1
            // 
            this.chartContainer1.Dock = DockStyle.Fill;
            this.chartContainer1.Location = new Point(0, 0);
            this.chartContainer1.Name = "chartContainer1";
            this.chartContainer1.Size = new Size(577, 200);
            this.chartContainer1.TabIndex = 0;
            // 
            // frmPairStatistic
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(707, 509);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.checkBoxViewDataCompare);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.tbPreDays);
            this.Controls.Add(this.tbPeriods);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btExec);
            this.Controls.Add(this.label6);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPairStatistic";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量相关系数";
            this.Load += new EventHandler(this.frmCompare2_Load);
            ((ISupportInitialize)(this.dataCompare)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
