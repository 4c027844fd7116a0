/*
 * Shows a stock's base data in a read-only text box. ShowBase loads the entries through StockData,
 * rebuilds each entry as one text line and titles the window with the stock's code and name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace myStockLib
{
    /// <summary>
    /// 基本资料(F10): shows the stock's base file, one "column: content" line per entry.
    /// </summary>
    public class FormBase : Form
    {
        private TextBox txtBase;

        public FormBase()
        {
            txtBase = new TextBox();
            txtBase.Multiline = true;
            txtBase.ReadOnly = true;
            txtBase.ScrollBars = ScrollBars.Both;
            // With wrapping off and both scroll bars on, a long line scrolls sideways instead of
            // breaking.
            txtBase.WordWrap = false;
            txtBase.Dock = DockStyle.Fill;
            Controls.Add(txtBase);
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
        }

        public void ShowBase(Stock stock)
        {
            Text = stock.Code + " " + stock.Name;
            StringBuilder sb = new StringBuilder();
            foreach (BaseData data in StockData.Instance.LoadBaseData(stock))
            {
                // An entry with an empty column came from a line without ':', so only its content
                // is written back and no stray colon appears.
                if (data.Column.Length > 0) sb.Append(data.Column).Append(':');
                sb.Append(data.Content).Append(Environment.NewLine);
            }
            txtBase.Text = sb.ToString();
        }
    }
}
