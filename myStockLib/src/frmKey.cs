/*
 * A keyboard lookup window for picking a stock. Each change of the typed text rebuilds the match
 * list from StockContainer. Enter, a double click or the arrow keys act on that list. The chosen
 * stock is passed to Selected subscribers after the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace myStockLib
{
    /// <summary>
    /// 键盘精灵: lists the stocks in StockContainer whose code, name or name initials (pinyin)
    /// start with the typed text; Enter or a double click picks one and raises Selected.
    /// </summary>
    public class frmKey : Form
    {
        private TextBox txtKey;
        private ListBox lstStock;
        /// <summary>
        /// Kept parallel to lstStock.Items: row i of the list box shows found[i], which is how
        /// OnPick maps the selected row back to a Stock.
        /// </summary>
        private List<Stock> found = new List<Stock>();

        public event FormKeySelectedEventHandler Selected;

        public frmKey()
        {
            txtKey = new TextBox();
            lstStock = new ListBox();
            txtKey.Dock = DockStyle.Top;
            txtKey.TextChanged += new EventHandler(OnKeyChanged);
            txtKey.KeyDown += new KeyEventHandler(OnKeyDown);
            lstStock.Dock = DockStyle.Fill;
            lstStock.IntegralHeight = false;
            // Both controls share OnKeyDown, so Enter and Escape work wherever the focus is.
            lstStock.KeyDown += new KeyEventHandler(OnKeyDown);
            lstStock.DoubleClick += new EventHandler(OnPick);
            Controls.Add(lstStock);
            Controls.Add(txtKey);
            ClientSize = new Size(200, 240);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            Text = "键盘精灵";
        }

        /// <summary>
        /// The characters already typed in the main window; the search starts from them.
        /// </summary>
        public string InitChars
        {
            set
            {
                txtKey.Text = value;
                // The caret goes to the end, so further typing appends to the seeded characters;
                // setting the text also runs the search through TextChanged.
                txtKey.SelectionStart = txtKey.Text.Length;
            }
        }

        private void OnKeyChanged(object sender, EventArgs e)
        {
            string key = StringHelper.ToSingleChar(txtKey.Text.Trim()).ToUpper();
            found.Clear();
            lstStock.Items.Clear();
            // An empty or all-space key leaves the list empty instead of listing every stock.
            if (key.Length == 0) return;
            foreach (Stock stock in StockContainer.Instance.Values)
            {
                string name = stock.Name ?? "";
                if (stock.Code.StartsWith(key) || name.StartsWith(key)
                    || StringHelper.GetPinYin(name).ToUpper().StartsWith(key))
                {
                    found.Add(stock);
                    lstStock.Items.Add(stock.Code + "  " + name);
                }
            }
            // Preselecting the first match lets Enter pick it without touching the list.
            if (found.Count > 0) lstStock.SelectedIndex = 0;
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) OnPick(sender, e);
            else if (e.KeyCode == Keys.Escape) Close();
            else if (sender == txtKey && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && found.Count > 0)
            {
                // The new index is clamped to the match range: Up at row 0 gives -1, which becomes
                // 0, and Down at the last row stays there. Handled keeps the text box from also
                // acting on the key.
                int i = lstStock.SelectedIndex + (e.KeyCode == Keys.Down ? 1 : -1);
                lstStock.SelectedIndex = Math.Max(0, Math.Min(found.Count - 1, i));
                e.Handled = true;
            }
        }

        private void OnPick(object sender, EventArgs e)
        {
            if (lstStock.SelectedIndex < 0) return;
            // The stock is read before Close, and Selected is raised only after the window has
            // closed.
            Stock stock = found[lstStock.SelectedIndex];
            Close();
            if (Selected != null)
                Selected(this, new FormKeySelectedEventArgs(stock));
        }
    }
}
