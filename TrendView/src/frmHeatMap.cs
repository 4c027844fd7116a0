using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using myStockLib;

namespace TrendView
{
    /// <summary>
    /// 热力图: one tile per quoted stock, red for up or unchanged and dark green for down, like
    /// the main window's quote labels; the colour deepens up to a 10% move. A click on a tile
    /// loads that stock in the main window. The map repaints on every quote update.
    /// </summary>
    public class frmHeatMap : Form
    {
        private List<Stock> tiles = new List<Stock>();
        private int side = 1;
        private int cols = 1;

        public frmHeatMap()
        {
            this.ClientSize = new Size(640, 480);
            this.DoubleBuffered = true;
            this.Name = "frmHeatMap";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "热力图";
            this.Paint += new PaintEventHandler(frmHeatMap_Paint);
            this.MouseClick += new MouseEventHandler(frmHeatMap_MouseClick);
            this.Resize += new EventHandler(OnDataChanged);
            StockContainer.Instance.DataChanged += new StockContainerDataEventHandler(OnDataChanged);
            this.FormClosed += delegate { StockContainer.Instance.DataChanged -= new StockContainerDataEventHandler(OnDataChanged); };
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        private void frmHeatMap_Paint(object sender, PaintEventArgs e)
        {
            tiles.Clear();
            foreach (Stock s in StockContainer.Instance.Values)
            {
                if (s.Close > 0 && s.New > 0)
                    tiles.Add(s);
            }
            if (tiles.Count == 0)
                return;
            // Square tiles just small enough for all of them to fit the window.
            side = Math.Max(1, (int)Math.Sqrt((double)ClientSize.Width * ClientSize.Height / tiles.Count));
            while (side > 1 && (ClientSize.Width / side) * (ClientSize.Height / side) < tiles.Count)
                side--;
            cols = Math.Max(1, ClientSize.Width / side);
            for (int i = 0; i < tiles.Count; i++)
            {
                float pct = (tiles[i].New - tiles[i].Close) * 100f / tiles[i].Close;
                int k = (int)(Math.Min(10f, Math.Abs(pct)) * 20);
                Color c = pct < 0 ? Color.FromArgb(220 - k, 255 - k / 2, 220 - k) : Color.FromArgb(255, 220 - k, 220 - k);
                Rectangle r = new Rectangle((i % cols) * side, (i / cols) * side, side - 1, side - 1);
                using (SolidBrush b = new SolidBrush(c))
                    e.Graphics.FillRectangle(b, r);
                if (side >= 40)
                    e.Graphics.DrawString(tiles[i].Name + "\n" + pct.ToString("0.00") + "%", this.Font, Brushes.Black, r);
            }
        }

        private void frmHeatMap_MouseClick(object sender, MouseEventArgs e)
        {
            int i = (e.Y / side) * cols + e.X / side;
            if (e.X / side < cols && i < tiles.Count)
            {
                frmMain.Instance.LoadStock(tiles[i]);
            }
        }
    }
}
