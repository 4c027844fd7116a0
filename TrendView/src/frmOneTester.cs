/*
 * Looks up one stock by the typed code and reads its daily history into the shared
 * Document.tempStock. Each trader is then pointed at that data, recalculated with CalculateALL,
 * and its dataPOI simulated over the whole history; the figures fill one grid row per trader.
 * tempStock is overwritten by each test.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;
using Basics;
using Stock = myStockLib.Stock;

namespace TrendView
{
    /// <summary>
    /// 单股测试: runs every trader of Document.traders over the whole daily history of one stock
    /// and lists each one's simulated performance, one row per trader.
    /// </summary>
    public class frmOneTester : Form
    {
        private TextBox tbCode;
        private Button btnTest;
        private DataGridView gridResult;

        public frmOneTester()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The code is a container key such as SH600000, or a bare code of a non-index stock.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Trimmed and upper-cased, so a lower-case container key still matches.
            string code = tbCode.Text.Trim().ToUpper();
            Stock stock = StockContainer.Instance.ContainsKey(code) ? StockContainer.Instance[code] : StockContainer.Instance.GetStockById(code);
            // An unknown code or a failed read ends the test before the grid is cleared, so the
            // previous result stays.
            if (stock == null || !Document.tempStock.ReadDatFile(stock, KType.Day))
            {
                MessageBox.Show("无历史数据", "出错");
                return;
            }
            this.Text = "单股测试 " + stock.Code + " " + stock.Name;
            gridResult.Rows.Clear();
            foreach (TraderObject trader in Document.traders)
            {
                // Every trader is left pointing at tempStock after the loop.
                trader.stock = Document.tempStock;
                trader.CalculateALL();
                StragetyPerformance p = Document.tempStock.Simulate(trader.dataPOI);
                gridResult.Rows.Add(trader.GetName(), p.TradeTimes, p.TradeFreq.ToString("0.000"), p.PnL.ToString("0.00"),
                    p.winrate.ToString("0.00"), p.PF.ToString("0.00"), p.Sharp.ToString("0.00"), p.AveWin2AveLoss.ToString("0.00"), p.lastsignal);
            }
        }

        private void InitializeComponent()
        {
            this.tbCode = new TextBox();
            this.btnTest = new Button();
            this.gridResult = new DataGridView();
            this.SuspendLayout();

            this.tbCode.Location = new Point(6, 6);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new Size(100, 21);

            this.btnTest.Location = new Point(112, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(75, 23);
            this.btnTest.Text = "测试";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);

            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.ReadOnly = true;
            this.gridResult.RowHeadersVisible = false;
            this.gridResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridResult.Location = new Point(6, 34);
            this.gridResult.Name = "gridResult";
            this.gridResult.Size = new Size(708, 440);
            this.gridResult.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            foreach (string caption in new string[] { "交易系统", "交易次数", "交易频率", "净值%", "胜率", "盈亏比", "夏普", "均盈/均亏", "最后信号" })
            {
                this.gridResult.Columns.Add(caption, caption);
            }

            this.AcceptButton = this.btnTest;
            this.ClientSize = new Size(720, 480);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.gridResult);
            this.Name = "frmOneTester";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "单股测试";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
