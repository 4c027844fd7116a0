/*
 * Draws a histogram of the values in hist as bars into an off-screen bitmap and shows it. It adds
 * a dashed value grid labelled on the right, the x range written under the bars, and translucent
 * yellow bands at the low and high positions from Tool.GetKpoint. Draw checks the control size and
 * the drawing flag, and DrawThread sizes the bitmap to the control, renders either a "No Data..."
 * placeholder or DrawData, then copies the bitmap to the screen. OnPaintBackground and the mouse
 * handlers reuse that same bitmap: mouse movement restores thin strips of it over the old
 * crosshair before DrawLabelValue draws a new one. Callers set hist, min, max, minvalue and
 * maxvalue before calling Draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    public class HistChart : UserControl
    {
        /// <summary>
        /// Plot area, set by DrawThread to the control width minus 50 pixels reserved for the
        /// right-hand labels; it stays empty until a non-empty histogram has been drawn, and the
        /// mouse handlers read it.
        /// </summary>
        public Rectangle Map;

        /// <summary>
        /// Holds the rendered chart; paint and crosshair erasing copy from it, so it must match the
        /// control size.
        /// </summary>
        Bitmap BackBUffer;
        /// <summary>
        /// Created, disposed and resized together with BackBUffer.
        /// </summary>
        Bitmap myWorkingBUffer;
        /// <summary>
        /// One bar height per bin; an empty array selects the "No Data..." placeholder.
        /// </summary>
        public double[] hist = new double[0];
        /// <summary>
        /// Bin indices bounding the shaded bands, recomputed on every non-empty draw; -1 until
        /// then.
        /// </summary>
        public int lowPos = -1;
        public int HighPos=-1;
        /// <summary>
        /// X range of the bins: bin i stands for minvalue + i * (maxvalue - minvalue) /
        /// hist.Length, so 0 to 10 over 20 bins gives 0.5 per bin.
        /// </summary>
        public double minvalue = 0;
        public double maxvalue = 0;
        public string title = "";
        /// <summary>
        /// Vertical value range mapped onto the plot height.
        /// </summary>
        public double min = 0;
        public double max = 10;
        /// <summary>
        /// color1 is the crosshair label text, color2 the crosshair lines and label background.
        /// </summary>
        public Color color1 = Color.Black, color2 = Color.White;
        public int xLabelHeight = 15;
        public int YlabelPixel = 15;
        /// <summary>
        /// Set when the bitmaps are recreated, passed to DrawData, then cleared.
        /// </summary>
        public bool ForceRedrawOnce = false;
        /// <summary>
        /// Guards against entering DrawThread again while it is already drawing.
        /// </summary>
        public bool IsDrawing = false;
        float mousex = 0;
        /// <summary>
        /// Snapped x of the last drawn crosshair, used to erase it; mousey plays the same role
        /// vertically.
        /// </summary>
        float lastx = 0;
        float mousey = 0;
        private System.ComponentModel.IContainer components = null;

        public HistChart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Repaints from the cached bitmap so invalidation shows the chart without rendering it
        /// again.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (BackBUffer != null)
            { 
                e.Graphics.DrawImage(BackBUffer, 0,0); 
            
            }
        }
        
        public void Draw()
        {
            // A Bitmap cannot be created with a zero dimension, so a collapsed control is skipped.
            if (this.Width == 0 || this.Height == 0)
            { return; }

            if (IsDrawing == false)
            {
                DrawThread();
            }
        }

        public void DrawThread()
        {
            if (IsDrawing)
            { return; }

            IsDrawing = true;

            if (BackBUffer != null)
            {
                // Recreate both bitmaps when the control size no longer matches.
                if (BackBUffer.Width != this.Width || BackBUffer.Height != this.Height)
                {
                    ForceRedrawOnce = true;
                    BackBUffer.Dispose();
                    myWorkingBUffer.Dispose();
                    BackBUffer = new Bitmap(this.Width, this.Height);
                    myWorkingBUffer = new Bitmap(this.Width, this.Height);
                }
            }

            else
            {
                BackBUffer = new Bitmap(this.Width, this.Height);
                myWorkingBUffer = new Bitmap(this.Width, this.Height);
            }


            Graphics g = Graphics.FromImage(BackBUffer);

            if (hist.Length == 0)
            {
                Brush br = new SolidBrush(Color.White);
                Font font = new Font("", 10, FontStyle.Bold);
                g.Clear(Color.Black);
                string s = "No Data...";
                font = new Font("", 20, FontStyle.Bold);
                // Centers the text vertically, and the next call centers it horizontally.
                float pos=this.Height /2 - g.MeasureString(s, font).Height/2;
                g.DrawString(s, font, br, this.Width / 2 - g.MeasureString(s, font).Width / 2, pos);

                // strike this in
                Pen pn = new Pen(Color.Black);
                // Black lines on every second pixel row across the text height give the
                // placeholder a striped look.
                float h = g.MeasureString(s, font).Height;
                for (int i = 0; i < h; i += 2)
                {
                    g.DrawLine(pn, 0, pos + i, this.Width, pos + i);
                }
            }
            else
            {
                g.Clear(Color.Black);
                Map = new Rectangle(0, 0, this.Width-50,this.Height);
                // The band positions come from hist and Stock.StatKpercent and must be set before
                // DrawData, which shades them.
                this.lowPos = Tool.GetKpoint(hist, Stock.StatKpercent/ 100);
                this.HighPos = Tool.GetKpoint(hist, 1 - Stock.StatKpercent / 100);
                DrawData(g, Map, this.ForceRedrawOnce, min, max, xLabelHeight, YlabelPixel, this.Font);
                ForceRedrawOnce = false;
            }

            // Copies the result straight to the screen instead of waiting for a paint message.
            Graphics g1 = this.CreateGraphics();
            g1.DrawImage(BackBUffer, 0, 0);

            g.Dispose();

            IsDrawing = false;
        }

        public void DrawData(Graphics g0, Rectangle map, bool ForceRedrawOnce, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
        {
            int width = map.Width;
            int height = map.Height;
            // Clamped to at least 0.1 so equal min and max do not divide by zero in the y mapping.
            float range = (float)Math.Max(0.1, max - min);
            float ypixels = map.Height - xLabelHeight;

            Pen gridPen = new Pen(Color.Gray);
            Brush TextBr = new SolidBrush(Color.White);

            {
                // draw the basic 
                g0.DrawLine(gridPen, map.Left, map.Top, map.Left, map.Height);
                g0.DrawLine(gridPen, map.Left, map.Bottom - xLabelHeight, map.Left + map.Width, map.Bottom - xLabelHeight);
                /// number of labels in Y direction
                int numberOflabel = (map.Height - xLabelHeight) / ylabelPixel;
                double dperpixel = (max - min) / (map.Height - xLabelHeight);

                gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                float usethis = 1000;
                // The first step in this list that yields fewer grid lines than label slots is
                // used; for example, range 300 with 160 plot pixels and 15 per label gives 10
                // slots, so 20 (15 lines) and 25 (12) fail and 50 (6) is chosen; if none fits,
                // 1000 stays.
                string rangeSpec = "1.2,1.5,2,5,10,20,25,50,100,200,500";
                string[] specs = rangeSpec.Split(',');
                float []fspecs=new float[specs.Length];
                for (int i = 0; i < fspecs.Length; i++)
                {
                    fspecs[i] = float.Parse(specs[i]);
                }

                for (int i = 0; i < fspecs.Length; i++)
                {
                    if (range / fspecs[i] < numberOflabel)
                    {
                        usethis = fspecs[i];
                        break;
                    }
                }


                // Runs exactly once.
                for (int i = 0; i < 1; i++)
                {
                    float xl, xr;
                    xl = map.Left; xr = map.Left + map.Width;
                    // Truncates min toward zero to a multiple of the step, e.g. min 130 with step
                    // 50 starts at 100; lines below min land under the axis and are skipped next.
                    float z = (float)((int)(min / usethis)) * usethis;
                    for (float ypos = z; ypos <= max; ypos = ypos + usethis)
                    {
                        float pos = map.Top + ypixels - (float)(ypos - min) / range * ypixels;
                        // Skips lines within two label heights of the bottom so they do not cover
                        // the x labels.
                        if (pos > map.Bottom - 2 * xLabelHeight)
                        { continue; }
                        g0.DrawLine(gridPen, xl, pos, xr, pos);
                        string strLabel ="";
                        // With the step list above the step is at least 1.2, so labels come out
                        // with F0.
                        if (Math.Abs(usethis) <= 0.07)
                        {
                            strLabel = ypos.ToString("F2");
                        }
                        else
                        if (Math.Abs(usethis) <= 0.7)
                        {
                            strLabel = ypos.ToString("F1");
                        }
                        else
                        {
                            strLabel = ypos.ToString("F0");
                        }

                        // Label sits right of the plot, vertically centered on its grid line.
                        g0.DrawString(strLabel, font, TextBr, map.Right+5, pos - g0.MeasureString("0", font).Height / 2);

                    }
                }

            }


            int n = hist.Length;
            // Bar half-width is a third of the bin spacing, at least 1 pixel, so bars are two
            // thirds of the spacing wide; width 354 with 60 bins gives spacing 6, space 2, bars 4
            // wide.
            float space = (float)Math.Max(1, ((float)width / (float)Math.Max(1, n - 1)) / 3);
            float spaceWidth=space * 2;
            double dPerpixelX = (maxvalue - minvalue) / hist.Length;
            // draw data
            for (int i = 0; i < n; i+=1)
            {
                 
                
                // Bars are centered on x; the first sits on the left edge and the last on the
                // right edge.
                float x = map.Left + i * ((float)width / (float)Math.Max(1, n - 1));
                float y = map.Top + ypixels - (float)((hist[i] - min) / range * ypixels);
                // Bar height in pixels above the axis line.
                float ystart=(float)((hist[i] - min) / range * ypixels);
                double xvalue=(minvalue + i * dPerpixelX);

                // Bins whose x value is negative are green, the rest red.
                if (xvalue < 0)
                { 
                    g0.FillRectangle(Brushes.Green, x - space, map.Top + ypixels- ystart, spaceWidth, ystart);
                }
                else
                {
                    g0.FillRectangle(Brushes.Red, x - space, map.Top + ypixels - ystart, spaceWidth, ystart);
                }
            }

            // draw min and max value

            float mapbottom = map.Bottom - xLabelHeight;
            g0.DrawString(minvalue.ToString("f3"), font, TextBr, 0, mapbottom);
            g0.DrawString(maxvalue.ToString("f3"), font, TextBr, map.Right, mapbottom);
            g0.DrawString(title, font, TextBr, 0, 0);

            Rectangle rct = new Rectangle(map.X, map.Y, map.Width+5, map.Height);
            g0.DrawRectangle(gridPen, rct);

            // Runs exactly once.
            for (int ii = 0; ii <=0; ii++)
            {

                // The low band spans from the control's left edge to the lowPos bar in 50-alpha
                // yellow, with the percentage centered in it at y 30.
                float x0 = map.Left + this.lowPos * ((float)width / (float)Math.Max(1, n - 1));
                Rectangle rct1 = new Rectangle(0, 0, (int)x0, this.Height - xLabelHeight);
                Color c = Color.FromArgb(50, Color.Yellow);
                Brush b = new SolidBrush(c);
                g0.FillRectangle(b, rct1);
                g0.DrawString(Stock.StatKpercent.ToString() + "%", font, Brushes.White, x0 / 2 - g0.MeasureString(Stock.StatKpercent.ToString() + "%", font).Width / 2, 30);

                // The high band spans from the HighPos bar to the plot's right edge.
                x0 = map.Left + HighPos * ((float)width / (float)Math.Max(1, n - 1));
                Rectangle rct2 = new Rectangle((int)x0, 0, map.Right - (int)x0, this.Height - xLabelHeight);
                g0.FillRectangle(b, rct2);
                g0.DrawString(Stock.StatKpercent.ToString() + "%", font, Brushes.White, x0 + (map.Right - x0) / 2 - g0.MeasureString(Stock.StatKpercent.ToString() + "%", font).Width / 2, 30);
            }

        }
        private void Chart_Load(object sender, EventArgs e)
        {

        }

        private void Chart_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.hist.Length > 0)
            {
                // Reads the cursor from Control.MousePosition rather than the event arguments.
                Point mp = this.PointToClient(Control.MousePosition);
                mousex = mp.X;
                // lastx holds the snapped bar position, so this skips only when the pointer sits
                // exactly on the previous crosshair line.
                if (mousex == lastx)
                { return; }
                Graphics g = this.CreateGraphics();

                // Restores the old right-hand value label and bottom x label from the bitmap
                // before the new ones are drawn.
                Rectangle rg = new Rectangle(Map.Right, (int)(mousey - 15), 50, 31);
                Rectangle rg2 = new Rectangle((int)(lastx - 2), Map.Bottom - xLabelHeight, 65, xLabelHeight);
                g.DrawImage(BackBUffer, rg, rg, GraphicsUnit.Pixel);
                g.DrawImage(BackBUffer, rg2, rg2, GraphicsUnit.Pixel);

                // Restores a 3-pixel column and a 5-pixel row where the old crosshair lines were.
                Rectangle rgH = new Rectangle((int)(lastx - 1), 0, 3, this.Height);
                Rectangle rgV = new Rectangle(0, (int)(mousey - 2), this.Width, 5);
                g.DrawImage(BackBUffer, rgH, rgH, GraphicsUnit.Pixel);
                g.DrawImage(BackBUffer, rgV, rgV, GraphicsUnit.Pixel);


                DrawLabelValue(g, Map, mousex, min, max, xLabelHeight);

                g.Dispose();
            }
        }

        private void DrawLabelValue(Graphics g, Rectangle map, float x,double min, double max, int xLabelHeight)
        {
            // Outside the plot nothing is drawn and mousey and lastx keep their old values.
            if (x <= map.Left || x >= map.Left + map.Width)
            { return; }

            int y = this.PointToClient(Control.MousePosition).Y;
            mousey = y;

            int n = hist.Length;
            // At least two bins are needed because the bar spacing divides by n - 1.
            if (n < 2)
            { return; }

            int width = map.Width;
            int height = map.Height;
            Pen pn = new Pen(color2);
            Pen cpn = new Pen(color1);
            Brush cbrv = new SolidBrush(color2);
            Brush ctxtbrv = new SolidBrush(color1);
            float range = (float)Math.Max(0.1, max - min);
            float ypixels = (map.Height) - xLabelHeight;

            float gv = (x - map.Left);

            // Bin index from the fraction of plot width; with width 354, 60 bins and the pointer
            // 177 pixels in, index is 30 and x0 is map.Left + 180.
            int index = (int)(gv / map.Width * n + 0);
            float x0 = map.Left + index * ((float)width / (float)(n - 1));
            g.DrawLine(pn, map.Left, y, map.Left + map.Width, y);
            g.DrawLine(pn, x0, map.Top, x0, map.Bottom);

            g.FillRectangle(cbrv, map.Left + map.Width + 5, y - 10, 40, 18);
            g.FillRectangle(cbrv, x0 - 10, map.Bottom, 40, 18);


            // Inverts the y mapping: pixels above the axis divided by ypixels, times range, plus
            // min.
            double d = (map.Bottom - xLabelHeight - y) / ypixels * range + min;
            g.DrawString(d.ToString("f3"), this.Font, ctxtbrv, map.Left + map.Width + 5, y - 7);

            g.FillRectangle(cbrv, x0, map.Bottom - xLabelHeight, 60, 18);
            // Same bin-to-value mapping as GetValueAtPos.
            double dperpixelX = (maxvalue - minvalue) / hist.Length;
            double dx = minvalue + index * dperpixelX;
            g.DrawString(dx.ToString("F2"), this.Font, ctxtbrv, x0, map.Bottom - xLabelHeight);

            lastx = x0;
        }
        /// <summary>
        /// Returns the x value of bin N; with an empty hist the double division by zero yields
        /// infinity or NaN rather than an exception.
        /// </summary>
        public double GetValueAtPos(int N)
        {
            double dperpixelX = (maxvalue - minvalue) / hist.Length;
            double dx = minvalue + N * dperpixelX;
            return dx;
        }
        /// <summary>
        /// Resize redraws only when data exists, while SizeChanged always redraws; both run
        /// synchronously, so the IsDrawing guard does not drop either.
        /// </summary>
        private void Chart_Resize(object sender, EventArgs e)
        {
            if (this.hist.Length > 0)
            {
                Draw();
            }
        }

        private void Chart_SizeChanged(object sender, EventArgs e)
        {
            Draw();
        }

        /// <summary>
        /// Redrawing the whole chart removes the crosshair when the pointer leaves.
        /// </summary>
        private void Chart_MouseLeave(object sender, EventArgs e)
        {
            Draw();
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
        /// Wires the load, mouse and size handlers; the constructor must call it for any of the
        /// redraw behaviour to work.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "HistChart";
            this.Size = new System.Drawing.Size(404, 175);
            this.Load += new System.EventHandler(this.Chart_Load);
            this.MouseLeave += new System.EventHandler(this.Chart_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Chart_MouseMove);
            this.Resize += new System.EventHandler(this.Chart_Resize);
            this.SizeChanged += new System.EventHandler(this.Chart_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
