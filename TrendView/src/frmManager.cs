using System;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace TrendView
{
    /// <summary>
    /// 自选股: the watch list that the scanner's "Add To" column fills. Double-clicking a row
    /// loads that stock in the main window; Delete removes the selected rows.
    /// </summary>
    public class frmManager : Form
    {
        private DataGridView gridStocks;
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public frmManager()
        {
            InitializeComponent();
        }

        static frmManager _frmManager = null;

        /// <summary>
        /// 全局静态唯一实例. Closing only hides the window, so the list stays for the session.
        /// </summary>
        public static frmManager Instance
        {
            get
            {
                if (null == _frmManager)
                {
                    _frmManager = new frmManager();
                }
                return _frmManager;
            }
        }

        /// <summary>
        /// Adds a stock once; a stock already listed is only selected again.
        /// </summary>
        public void Add(Stock stock)
        {
            foreach (DataGridViewRow row in gridStocks.Rows)
            {
                if ((row.Tag as Stock).CodeKey == stock.CodeKey)
                {
                    gridStocks.CurrentCell = row.Cells[0];
                    return;
                }
            }
            int i = gridStocks.Rows.Add(stock.Code, stock.Name);
            gridStocks.Rows[i].Tag = stock;
        }

        private void gridStocks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                frmMain.Instance.LoadStock(gridStocks.Rows[e.RowIndex].Tag as Stock);
            }
        }

        private void gridStocks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                foreach (DataGridViewRow row in gridStocks.SelectedRows)
                {
                    gridStocks.Rows.Remove(row);
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // A close from the title bar only hides the form, so Instance stays usable for F8.
            if (m.Msg == WM_SYSCOMMAND && (int)m.WParam == SC_CLOSE)
            {
                this.Visible = false;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void InitializeComponent()
        {
            this.gridStocks = new DataGridView();
            this.gridStocks.AllowUserToAddRows = false;
            this.gridStocks.AllowUserToDeleteRows = false;
            this.gridStocks.ReadOnly = true;
            this.gridStocks.RowHeadersVisible = false;
            this.gridStocks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gridStocks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridStocks.AlternatingRowsDefaultCellStyle.BackColor = Basics.Stock.color10;
            this.gridStocks.Columns.Add("ColumnCode", "代码");
            this.gridStocks.Columns.Add("ColumnName", "名称");
            this.gridStocks.Dock = DockStyle.Fill;
            this.gridStocks.Name = "gridStocks";
            this.gridStocks.CellDoubleClick += new DataGridViewCellEventHandler(this.gridStocks_CellDoubleClick);
            this.gridStocks.KeyDown += new KeyEventHandler(this.gridStocks_KeyDown);

            this.ClientSize = new Size(240, 420);
            this.Controls.Add(this.gridStocks);
            this.Name = "frmManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "自选股";
        }
    }
}
