/*
 * A scrollable, zoomable line chart of a profit-and-loss series (listPnL), showing the index
 * window Start..End. Draw and DrawThread render into the cached chartBitmap only when the window
 * has changed or ForceRedrawOnce is set, then copy that bitmap to the screen; OnPaintBackground
 * repaints from the same cache. A mouse drag pans the window one bar per qualifying move, and a
 * fast release starts playTimer, which keeps shifting the window on each tick. The wheel zooms at
 * once, but after three notches within one 500 ms refreshTimer period it hands off to zoomTimer,
 * which keeps zooming. Callers set listPnL, Start and End before calling Draw, and every
 * navigation path ends in Draw.
 */
namespace Basics {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PLChart : UserControl {
        private ContextMenuStrip chartMenu;
        /// <summary>
        /// Enabled from construction with a 500 ms interval. Its tick only clears ZoomCounter, so
        /// the wheel handler counts notches within about half a second.
        /// </summary>
        private Timer refreshTimer;
        private Timer playTimer;
        /// <summary>
        /// Repeats zoom steps after rapid wheel use, in the direction given by the sign of
        /// wheelDelta.
        /// </summary>
        private Timer zoomTimer;
        private ToolStripMenuItem saveMenuItem;
        /// <summary>
        /// Plot rectangle, rebuilt on every data draw as the full height and the width minus a
        /// 50-pixel right strip. The mouse handlers divide the bar count by its width to turn
        /// pixels into bars.
        /// </summary>
        public Rectangle Map;
        /// <summary>
        /// Off-screen render target, recreated whenever the control size changes, and the only
        /// image painted, blitted or saved.
        /// </summary>
        private Bitmap chartBitmap;
        private Bitmap backBitmap;
        /// <summary>
        /// The press point and mouseDownTick are compared with the release to get fling distance
        /// and speed.
        /// </summary>
        private Point mouseDownPoint;
        private Point mouseUpPoint;
        /// <summary>
        /// Position at which the window last moved during a drag, so pixel distance accumulates
        /// until it is worth at least one bar.
        /// </summary>
        private Point lastMousePoint;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {
            // components owns the context menu and all three timers, so disposing it also stops
            // the timers.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new Container();
            this.chartMenu = new ContextMenuStrip(this.components);
            this.saveMenuItem = new ToolStripMenuItem();
            this.refreshTimer = new Timer(this.components);
            this.playTimer = new Timer(this.components);
            this.zoomTimer = new Timer(this.components);
            this.chartMenu.SuspendLayout();
            base.SuspendLayout();
            this.chartMenu.Items.AddRange(new ToolStripItem[] { this.saveMenuItem });
            this.chartMenu.Name = "contextMenuStrip1";
            this.chartMenu.Size = new Size(153, 48);
            this.saveMenuItem.Image = Basics.Properties.Resources.SavePicture;
            this.saveMenuItem.Name = "saveToolStripMenuItem";
            this.saveMenuItem.Size = new Size(152, 0x16);
            this.saveMenuItem.Text = "Save";
            this.saveMenuItem.Click += new EventHandler(this.saveMenuItem_Click);
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 500;
            this.refreshTimer.Tick += new EventHandler(this.refreshTimer_Tick);
            this.playTimer.Tick += new EventHandler(this.playTimer_Tick);
            this.zoomTimer.Tick += new EventHandler(this.zoomTimer_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ContextMenuStrip = this.chartMenu;
            base.Name = "PortfolioDrawing";
            base.Size = new Size(0x1b4, 0x9d);
            base.Load += new EventHandler(this.PLChart_Load);
            base.MouseMove += new MouseEventHandler(this.PLChart_MouseMove);
            base.SizeChanged += new EventHandler(this.PLChart_SizeChanged);
            this.chartMenu.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        public IndicatorObject Indicatorobject = new IndicatorObject();
        /// <summary>
        /// Series to plot. When it is empty, a message is drawn and the mouse handlers do nothing
        /// to the window.
        /// </summary>
        public List<double> listPnL = new List<double>();
        /// <summary>
        /// E, SD, SP and WinRate appear only in the caption, formatted with "#.##". That format
        /// prints zero as an empty string and 0.5 as ".5".
        /// </summary>
        public double E = 0.0;
        public double SD = 0.0;
        public double SP = 0.0;
        public double WinRate = 0.0;
        /// <summary>
        /// Start and End are inclusive indices, so a window holds End - Start + 1 bars. DrawThread
        /// draws nothing when End exceeds listPnL.Count.
        /// </summary>
        public int Start = 0;
        public int End = 0;
        public int xLabelHeight = 0x11;
        public int YlabelPixel = 30;
        /// <summary>
        /// Makes the next data draw re-render even though Start and End are unchanged. It is set on
        /// resize and cleared after each data draw.
        /// </summary>
        public bool ForceRedrawOnce = false;
        /// <summary>
        /// Re-entrancy guard. Draw and DrawThread both return at once while it is set.
        /// </summary>
        public bool IsDrawing = false;
        /// <summary>
        /// Start and End as of the last render, compared in DrawThread so an unchanged window is
        /// only re-blitted.
        /// </summary>
        private int lastStart = 0;
        private int lastEnd = 0;
        private bool isDragging = false;
        private int mouseDownTick = 0;
        private int mouseUpTick = 0;
        /// <summary>
        /// playSpeed is the last fling speed in pixels per second, and its sign picks the
        /// direction. playShift is the fling length in bars, and each playTimer tick moves
        /// playShift / 10 bars.
        /// </summary>
        private int playSpeed = 0;
        private int playShift = 0;
        public int ZoomCounter = 0;
        private int wheelDelta = 0;
        private float crossX = 0f;
        /// <summary>
        /// Each zoomTimer tick scales the window width by this ratio.
        /// </summary>
        private double zoomTimerRatio = 0.9;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PLChart() {
            this.InitializeComponent();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PLChart_Load(object sender, EventArgs e) {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e) {
            base.OnPaintBackground(e);
            if (this.chartBitmap != null) {
                e.Graphics.DrawImage(this.chartBitmap, 0, 0);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Draw() {
            // A zero-sized control is skipped because creating a Bitmap with a zero dimension
            // throws ArgumentException.
            if ((this.Width == 0) || (this.Height == 0)) {
            }
            else if (!this.IsDrawing) {
                // Runs synchronously on the calling thread.
                this.DrawThread();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DrawThread() {
            if (!this.IsDrawing) {
                this.IsDrawing = true;
                if (this.chartBitmap != null) {
                    // After a resize the bitmaps are replaced, and ForceRedrawOnce makes sure the
                    // new blank bitmap gets filled.
                    if ((this.chartBitmap.Width != base.Width) || (this.chartBitmap.Height != base.Height)) {
                        this.ForceRedrawOnce = true;
                        this.chartBitmap.Dispose();
                        this.backBitmap.Dispose();
                        this.chartBitmap = new Bitmap(base.Width, base.Height);
                        this.backBitmap = new Bitmap(base.Width, base.Height);
                    }
                }
                else {
                    this.chartBitmap = new Bitmap(base.Width, base.Height);
                    this.backBitmap = new Bitmap(base.Width, base.Height);
                }
                Graphics graphics = Graphics.FromImage(this.chartBitmap);
                if (this.listPnL.Count == 0) {
                    SolidBrush brush = new SolidBrush(Color.Black);
                    Font font = new Font("", 10f, FontStyle.Bold);
                    graphics.Clear(Color.White);
                    string s = "Perform at least one POSITION Backtest to see";
                    // The 10-point font above is replaced before use, so the message is drawn at
                    // 20 points.
                    font = new Font("", 20f, FontStyle.Bold);
                    float x = base.Width / 2 - (graphics.MeasureString(s, font).Width / 2f);
                    float y = (base.Height / 2) - (graphics.MeasureString(s, font).Height / 2f);
                    graphics.DrawString(s, font, brush, x, y);
                    Pen pen = new Pen(Color.White);
                    float num5 = graphics.MeasureString(s, font).Height;
                    // Draws white lines on every second pixel row across the text height, striping
                    // the message. For a text height of 30, lines go at y, y+2, …, y+28.
                    for (int i = 0; i < num5; i += 2) {
                        graphics.DrawLine(pen, 0f, y + i, base.Width, y + i);
                    }
                }
                else {
                    Map = new Rectangle(0, 0, base.Width-50, base.Height);

                    // Bails out before any drawing, clearing IsDrawing so a later call can run.
                    // lastStart and lastEnd stay unchanged, so the next valid call still renders.
                    if (this.End > listPnL.Count)
                    {
                        graphics.Dispose();
                        this.IsDrawing = false;
                        return;
                    }
                    // When the window is unchanged and not forced, chartBitmap keeps its previous
                    // picture and is only copied to the screen below.
                    if ((((this.Start != this.lastStart) || (this.End != this.lastEnd)) || this.ForceRedrawOnce)) {
                        graphics.Clear(Stock.color1);

                        // Min and max come from the whole list, not just the visible window, so
                        // the vertical scale stays fixed while panning.
                        double MinPrice = Tool.FindMin(listPnL);
                        double MaxPrice = Tool.FindMax(listPnL);
                        
                        this.Indicatorobject.DrawIndex(graphics,
                            this.Start,
                            this.End,
                            this.Map,
                            this.listPnL,
                            DrawType.line,
                            Pens.Red, Pens.Green, this.Font,
                            "traded = " + listPnL.Count + " / Win Rate = " + this.WinRate.ToString("#.##") + "% \n E = " + this.E.ToString("#.##") + " / SD = " + this.SD.ToString("#.##") + " / SP = " + this.SP.ToString("#.##"), MinPrice, MaxPrice, true, 0.0, 0.0, true);
                    }

                    // Recorded after every data draw, whether or not it re-rendered, so the next
                    // call compares against the current window.
                    this.lastStart = this.Start;
                    this.lastEnd = this.End;
                    this.ForceRedrawOnce = false;
                }
                // Copies directly to the screen, so the update shows without waiting for a Paint
                // message.
                Graphics gH = this.CreateGraphics();
                gH.DrawImage(this.chartBitmap, 0, 0);
                gH.Dispose();
                graphics.Dispose();
                this.IsDrawing = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e) {
            // Focus lets wheel events reach the control. Disabling both timers means grabbing the
            // chart halts any fling or continuous zoom.
            this.Focus();
            base.OnMouseDown(e);
            this.isDragging = true;
            Cursor.Current = Cursors.SizeAll;
            this.mouseDownPoint = base.PointToClient(Control.MousePosition);
            this.lastMousePoint = base.PointToClient(Control.MousePosition);
            this.mouseDownTick = Environment.TickCount;
            this.playTimer.Enabled = false;
            this.zoomTimer.Enabled = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e) {
            this.mouseUpTick = Environment.TickCount;
            this.isDragging = false;
            base.OnMouseUp(e);
            Cursor.Current = Cursors.Default;
            if (listPnL.Count != 0)
            {
                this.mouseUpPoint = base.PointToClient(Control.MousePosition);
                int i = this.mouseUpPoint.X - this.mouseDownPoint.X;
                // Example: a 300-pixel drag released after 250 ms gives a playSpeed of 1200. If
                // both ticks are equal, playSpeed keeps its previous value.
                double num3 = Math.Abs((int)(this.mouseUpTick - this.mouseDownTick)) / 1000.0;
                if (num3 != 0.0) {
                    this.playSpeed = (int)(i / num3);
                }
                // Bars per pixel. For a 200-bar window over a 400-pixel Map, 0.5 bars per pixel
                // turns a 300-pixel drag into a playShift of 150, or 15 bars per tick.
                double num4 = ((this.End - this.Start) + 1.0) / ((double)this.Map.Width);
                int num5 = (int)Math.Abs((double)(i * num4));
                this.playShift = num5;
                // Only releases faster than 800 pixels per second start momentum scrolling.
                // Dragging right gives a positive speed, which scrolls toward the start.
                if (Math.Abs(this.playSpeed) > 800) {
                    this.playTimer.Enabled = false;
                    this.zoomTimer.Enabled = false;
                    this.playTimer.Enabled = true;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PLChart_MouseMove(object sender, MouseEventArgs e) {
            Point location = base.PointToClient(Control.MousePosition);
            this.crossX = (float)location.X;
            int num2;
            if (listPnL.Count != 0)
            {
                int q = location.X - this.lastMousePoint.X;
                double num3 = ((this.End - this.Start) + 1.0) / ((double)this.Map.Width);
                int num4 = (int)Math.Abs((double)(q * num3));
                // Moves worth less than one bar return before lastMousePoint is updated, so small
                // movements add up across events.
                if (num4 < 1)
                {
                    return;
                }
                // Each qualifying move shifts the window by exactly one bar, whatever the distance
                // covered.
                num2 = 1;

                if (this.isDragging)
                {
                    this.lastMousePoint = location;
                    // Dragging right moves the window toward index 0 with its width kept, stopping
                    // at 0. Dragging left moves it toward the last index, stopping there.
                    if (q > 0) {
                        int num5 = this.End - this.Start;
                        this.Start = Math.Max(0, this.Start - num2);
                        this.End = this.Start + num5;
                    }
                    else
                    {
                        int num6 = this.End - this.Start;
                        this.End = Math.Min((listPnL.Count - 1), (this.End + num2));
                        this.Start = this.End - num6;
                    }
                    this.Draw();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ZoomInAt(double ratio)
        {
            if (listPnL.Count != 0)
            {
                int num=  this.End - this.Start;
                // End stays fixed, so zooming keeps the right edge in place. The width never goes
                // below 30 bars: 200 × 0.8 gives 160, and a window narrower than 30 is widened to
                // 30.
                num = Math.Max(30, (int)(num * ratio));
                this.Start = Math.Max(0, this.End - num);
                this.Draw();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ZoomOutAt(double ratio) {
            if (listPnL.Count != 0)
            {
                int num = this.End - this.Start;
                // The width grows by at least 2 bars, so small windows still widen. For a width of
                // 5 and a ratio of 0.8, int(6.25) = 6, which is lower than 7, so 7 is used.
                num = Math.Max((int)(num + 2), (int)(num / ratio));
                this.Start = Math.Max(0, this.End - num);
                // Once the left edge hits 0, End is recomputed from the enlarged width and clamped
                // to the last index.
                if (this.Start == 0) {
                    this.End = Math.Min((listPnL.Count - 1), (int)(num / ratio));
                }
                this.Draw();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Move2Start(int shift) {
            int num = this.End - this.Start;
            // Width is kept. A shift past the start stops at index 0 and End follows.
            this.Start = Math.Max(0, this.Start - shift);
            this.End = this.Start + num;
            this.Draw();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Move2End(int shift) {
            int num = this.End - this.Start;
            // Clamped at the last index, with Start following to keep the width.
            this.End = Math.Min((this.listPnL.Count - 1), (this.End + shift));
            this.Start = this.End - num;
            this.Draw();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Play(int speed) {
            this.playSpeed = speed;
            this.playShift = Math.Abs(speed);
            this.playTimer.Enabled = false;
            this.zoomTimer.Enabled = false;
            this.playTimer.Enabled = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnMouseWheel(MouseEventArgs e) {
            Point Point = base.PointToClient(Control.MousePosition);
            // Wheel events are ignored unless the pointer is inside the client area.
            if ((Point.X >= 0) && (Point.X <= this.Width) && ((Point.Y >= 0) && (Point.Y <= this.Height))) {
                this.ZoomCounter++;
                // A delta larger than one standard notch of 120 counts twice.
                if (Math.Abs(e.Delta) > 120) {
                    this.ZoomCounter++;
                }
                // Three counts before refreshTimer clears the counter switch to continuous
                // zooming. Otherwise each event zooms once by 0.8.
                if (this.ZoomCounter >= 3) {
                    this.playTimer.Enabled = false;
                    this.zoomTimer.Enabled = false;
                    this.zoomTimer.Enabled = true;
                }
                else {
                    if (e.Delta > 0) {
                        this.ZoomInAt(0.8);
                    }
                    else {
                        this.ZoomOutAt(0.8);
                    }
                }
                // Its sign tells zoomTimer whether to zoom in or out.
                this.wheelDelta = e.Delta;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PLChart_SizeChanged(object sender, EventArgs e) {
            // DrawThread detects the size mismatch and rebuilds its bitmaps.
            this.Draw();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void playTimer_Tick(object sender, EventArgs e) {
            // The step is playShift / 10 bars, so a playShift below 10 stops the timer.
            if (this.playShift / 10 == 0) {
                this.playTimer.Enabled = false;
                return;
            }
            if (this.playSpeed > 0) {
                // Positive speed scrolls toward the start and stops at Start 0.
                this.Move2Start(this.playShift / 10);
                if (this.Start == 0) {
                    this.playTimer.Enabled = false;
                }
            }
            else {
                // A zero or negative speed scrolls toward the end and stops at the last index.
                this.Move2End(this.playShift / 10);
                if (this.End == (this.listPnL.Count - 1)) {
                    this.playTimer.Enabled = false;
                }
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e) {
            this.ZoomCounter = 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void zoomTimer_Tick(object sender, EventArgs e) {
            // Zooming out stops once the whole series is shown. Zooming in stops at 30 bars, the
            // floor that ZoomInAt enforces.
            if (this.wheelDelta < 0) {
                this.ZoomOutAt(this.zoomTimerRatio);
                if ((this.Start == 0) && (this.End == (this.listPnL.Count - 1))) {
                    this.zoomTimer.Enabled = false;
                }
            }
            else {
                this.ZoomInAt(this.zoomTimerRatio);
                if ((this.End - this.Start) <= 30) {
                    this.zoomTimer.Enabled = false;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void saveMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog dialog1 = new SaveFileDialog();
            dialog1.Filter = "PNG Files(*.PNG)|*.png|SVG Files(*.svg)|*.svg|BMP|*.bmp|All files (*.*)|*.*";
            dialog1.RestoreDirectory = true;
            dialog1.FilterIndex = 1;
            dialog1.FileName = "PLChart";
            dialog1.Title = "";
            if (dialog1.ShowDialog() == DialogResult.OK) {
                if (this.chartBitmap != null)
                {
                    // The bitmap is encoded as PNG whatever filter or extension was chosen.
                    // Nothing is written if no draw has happened yet.
                    this.chartBitmap.Save(dialog1.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }
    }
}
