/*
 * A WinForms control that draws one indicator over a window of data indices, Start to End, which
 * it shares through a ChartContainer with a master chart and other linked charts. DrawThread
 * renders into a cached bitmap only when that window moves or a redraw is forced, then copies the
 * bitmap to the screen; OnPaintBackground repaints from the same bitmap. Dragging pans the window,
 * a fast drag starts timer_play for momentum scrolling, and the wheel steps through the
 * container's zoom levels. Each such change calls Draw and then raises OnScrolled, and the
 * OnOtherChart handlers do the reverse so linked charts follow one another without echoing events
 * back.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Basics.Properties;

namespace Basics
{
    public partial class SlaveChart : UserControl
    {
        /// <summary>
        /// Stock given to the constructor; the wheel zoom methods check its dataClose, while
        /// drawing and panning check Indicatorobject.stock instead.
        /// </summary>
        public Stock fnd = new Stock();

        public IndicatorObject Indicatorobject = new IndicatorObject();
        

        /// <summary>
        /// Shared window state: pan, zoom and playback write Start and End here directly, so every
        /// chart using the same container sees the change.
        /// </summary>
        public ChartContainer mapcontainer;

        /// <summary>
        /// Set by DrawThread to the control's width minus 50 pixels at full height; the mouse code
        /// divides by Map.Width to convert pixels to bars.
        /// </summary>
        public Rectangle Map; //when self-designed control in other form's bkground the region is unknown. Map is calculated before onPaint() start

        public int xLabelHeight = 17;
        public int YlabelPixel = 30;

        /// <summary>
        /// Makes the next DrawThread re-render the bitmap even if Start and End are unchanged; it
        /// is cleared after each draw that has data.
        /// </summary>
        public bool ForceRedrawOnce = false;
        /// <summary>
        /// Re-entrancy guard: Draw and DrawThread return at once while it is set, and DrawThread
        /// clears it on both of its exits.
        /// </summary>
        public bool IsDrawing = false;

        /// <summary>
        /// Window last rendered into bmp; DrawThread compares against these to decide whether it
        /// can reuse the bitmap as is.
        /// </summary>
        private int lastStart = 0;   //to check if scroll occurs, so that there is no need to refresh the picture container
        private int lastEnd = 0;

        /// <summary>
        /// Press position, used in OnMouseUp to measure the whole drag.
        /// </summary>
        private Point mousedownPoint;
        private Point currentPoint;
        /// <summary>
        /// Position of the last applied pan step, so each MouseMove pans only by the distance moved
        /// since that step.
        /// </summary>
        private Point previousPoint;
      
        private bool mousedown = false;
        /// <summary>
        /// Environment.TickCount at press and at release, giving the drag duration for the fling
        /// speed.
        /// </summary>
        private int prevmomentInMili = 0;
        private int curmomentInMili = 0;
        private int prevevalue = 0;
        /// <summary>
        /// Drag speed in pixels per second; its sign chooses the direction in timer_play_Tick.
        /// </summary>
        private int timespan = 0;
        public int ZoomCounter = 0;
        /// <summary>
        /// Size of the momentum, in bars; each tick of timer_play moves distspan / 10 bars.
        /// </summary>
        private int distspan = 0;
        /// <summary>
        /// X pixel of the last drawn guide line, which is erased before the next one is drawn.
        /// </summary>
        private float prevscrolleddist = 0;
        private float curscrolleddist = 0;
        private bool Drawguide = false;
        /// <summary>
        /// Normal height, captured on Load; SwitchMapSize toggles between this and twice this.
        /// </summary>
        private int mapheight = 100;


        /// <summary>
        /// Raised only on moves without a pressed button, so linked charts draw their own guide
        /// line.
        /// </summary>
        public event MouseMovingEventhandler OnMouseMoving;
        /// <summary>
        /// Carries the new Start and End after every pan, zoom or playback step made here.
        /// </summary>
        public event ScrolledEventhandler OnScrolled;
        /// <summary>
        /// Raised on mouse down so that linked charts stop their momentum scrolling.
        /// </summary>
        public event MouseClickEventhandler OnMouseClick;




        public SlaveChart(ChartContainer _mapcontainer,Stock ifnd)
        {
            InitializeComponent();
            mapcontainer = _mapcontainer;
            fnd = ifnd;
        }

        private void SlaveChart_Load(object sender, EventArgs e)
        {
            mapheight = this.Height;
        }
       
      
      
        /// <summary>
        /// Cached image of the whole control; bmp_default is always allocated, resized and disposed
        /// together with it.
        /// </summary>
        Bitmap bmp = null;
        Bitmap bmp_default = null;

        

       
        /// <summary>
        /// Repaints from the cached bitmap, so invalidation alone does not need the indicator to be
        /// drawn again.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (bmp != null)
                e.Graphics.DrawImage(bmp,0,0);
        }
        public void Draw()
        {
            // A Bitmap cannot be created with a zero dimension, so a collapsed control is skipped.
            if (this.Width == 0 || this.Height == 0) return;
            if (IsDrawing) return;
            if (!IsDrawing)
            {
                DrawThread();
            }
        }

        public void DrawThread()
        {   
            if (IsDrawing) return;
            IsDrawing = true;
            
            // On a size change both bitmaps are replaced, and ForceRedrawOnce is set because the
            // new bitmap is blank.
            if (bmp != null)
            {
                if (bmp.Width != this.Width || bmp.Height != this.Height)
                {
                    ForceRedrawOnce = true;
                    bmp.Dispose();
                    bmp_default.Dispose();
                    bmp = new Bitmap(this.Width, this.Height);
                    bmp_default = new Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                bmp = new Bitmap(this.Width, this.Height);
                bmp_default = new Bitmap(this.Width, this.Height);
            }

            Graphics gBmp = Graphics.FromImage(bmp);
            // Without data, the indicator name goes at the top left and a resource string in the
            // centre, then lines in the background colour every 2 pixels across the text's height
            // give it a striped look.
            if (Indicatorobject.stock.dataClose.Count == 0)
            {
                Brush br = new SolidBrush(Stock.color2);
                Font FFont = new Font("", 10, FontStyle.Bold);
                gBmp.Clear(Stock.color1);
                gBmp.DrawString(Indicatorobject.GetName(), FFont, br, 0, 0);

                string images = Resources.white;
                FFont = new Font("", 20, FontStyle.Bold);
                gBmp.DrawString(images, FFont, br, this.Width / 2 - gBmp.MeasureString(images, FFont).Width / 2, this.Height / 2);
                
                Pen pn = new Pen(Stock.color1);
                float hh = gBmp.MeasureString(images, FFont).Height;
                for (int i = 0; i < hh; i += 2)
                    gBmp.DrawLine(pn, 0, this.Height / 2 + i, this.Width, this.Height / 2 + i);

            }
            else
            {
                Map = new Rectangle(0, 0, this.Width - 50, this.Height);

                // If the window reaches past the data, the draw is abandoned without touching the
                // screen, and IsDrawing is reset so that later calls still run.
                if (mapcontainer.End > Indicatorobject.stock.dataClose.Count)
                {
                    gBmp.Dispose();
                    IsDrawing = false;
                    return;
                }

                // The indicator is rendered only when the window has moved or a redraw is forced;
                // otherwise the existing bitmap is just copied out again.
                if (lastStart != mapcontainer.Start || lastEnd != mapcontainer.End || ForceRedrawOnce)
                {
                    gBmp.Clear(Stock.color1);

                    Indicatorobject.Draw(gBmp, mapcontainer.Start, mapcontainer.End, Map, this.Font);
                }
                lastStart = mapcontainer.Start;
                lastEnd = mapcontainer.End;
                ForceRedrawOnce = false;
            }
            // Draws straight onto the control instead of invalidating, so the result shows at once
            // during drags and playback.
            Graphics gformBmp = this.CreateGraphics();
            
            gformBmp.DrawImage(bmp, 0, 0);
            gBmp.Dispose();
            gformBmp.Dispose();

            IsDrawing = false;
            
            
        }

        
   
        /// <summary>
        /// Any button starts a drag: it records the press point and time and stops both timers, so
        /// a running fling ends when the user grabs the chart.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();

            base.OnMouseDown(e);

            
                mousedown = true;
                System.Windows.Forms.Cursor.Current = Cursors.SizeAll;
                mousedownPoint = this.PointToClient(Control.MousePosition);

                previousPoint = this.PointToClient(Control.MousePosition);
                prevmomentInMili = System.Environment.TickCount;
                timer_play.Enabled = false;
                timer_wait.Enabled = false;
                if (OnMouseClick!=null)
                {
                    EventArgs ee = new EventArgs();
                    OnMouseClick(this, ee);
                }
         
        }

        /// <summary>
        /// Turns a fast release into momentum. Example: a drag of 300 px to the right in 0.25 s
        /// gives timespan 1200, above 800; with 200 bars over a 400 px Map the ratio is 0.5, so
        /// distspan is 150 and each tick moves 15 bars toward Start. If no time has passed,
        /// timespan keeps its old value.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            curmomentInMili = System.Environment.TickCount;
            mousedown = false;
            
            base.OnMouseUp(e);
            
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                if (Indicatorobject.stock.dataClose.Count == 0) return;
                currentPoint = this.PointToClient(Control.MousePosition);
                int valuemovedist = currentPoint.X - mousedownPoint.X;
                double second = Math.Abs(curmomentInMili - prevmomentInMili) / 1000.0;
                if (second != 0) timespan = (int)(valuemovedist / second);
                double ratio=(mapcontainer.End-mapcontainer.Start+1)/(double)Map.Width;
                int calculateddistance = (int)Math.Abs(valuemovedist * ratio);
                distspan = calculateddistance;
                if (Math.Abs(timespan) > 800)
                {
                    
                    timer_play.Enabled = false;
                    timer_wait.Enabled = false;
                    timer_play.Enabled = true;
                }
            }
            
            
            
        }

        /// <summary>
        /// While the button is down this pans the window; otherwise it moves the guide line.
        /// </summary>
        private void SlaveChart_MouseMove(object sender, MouseEventArgs e)
        {
            if (Indicatorobject.stock.dataClose.Count == 0) return;
            System.Drawing.Point currentPoint = this.PointToClient(Control.MousePosition);
            int distance2move = currentPoint.X - previousPoint.X;
            double ratio = (mapcontainer.End - mapcontainer.Start + 1) / (double)Map.Width;
            curscrolleddist = currentPoint.X;
            if (curscrolleddist == prevscrolleddist) return;

            // Moves under half a bar width are ignored. Example: Map.Width 400 showing 50 bars
            // gives dd 8, so the cursor must move at least 4 px.
            float d = Math.Abs(curscrolleddist - prevscrolleddist);
            double dd = (double)Map.Width / (mapcontainer.End - mapcontainer.Start + 1);
            if (d < dd / 2)
                return;

            int calculateddistance = (int)Math.Abs(distance2move * ratio);
            if (calculateddistance < 1) return;//if moved too small (sub pixel)
            
            // The bar count is scaled by Stock.MapPanAcceleration and truncated again.
            calculateddistance = (int)(calculateddistance * Stock.MapPanAcceleration);//accelarate scroll when mouse move faster

            if (mousedown)
            {
                previousPoint = currentPoint;//store previous scroll point
                // Dragging right reveals earlier data: both ends shift down and the width is kept.
                // Example: Start 100, End 299 and a 30-bar move give 70 to 269; from Start 10 the
                // window stops at 0 to 199.
                if (distance2move > 0)
                {//mouse moves right
                    int temp2 = mapcontainer.End - mapcontainer.Start;
                    mapcontainer.Start = Math.Max(0, mapcontainer.Start - calculateddistance);
                    mapcontainer.End = mapcontainer.Start + temp2;
                }
                else
                {
                    // Dragging left moves toward the end, with End clamped to the last index and
                    // Start following it.
                    int temp2 = mapcontainer.End - mapcontainer.Start;
                    mapcontainer.End = Math.Min(Indicatorobject.stock.dataClose.Count - 1, mapcontainer.End + calculateddistance);
                    mapcontainer.Start = mapcontainer.End - temp2;
                }
                this.Draw();
                if (this.OnScrolled != null)
                {
                    MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                    this.OnScrolled(this, mp);
                }
            }
            else
            {
                // Restores a 3-pixel column from bmp around the old guide line to erase it, then
                // draws the new one.
                if (Indicatorobject.stock.IsDrawMouseValue)
                {
                    if (Indicatorobject.stock.dataClose.Count > 0)
                    {
                        Graphics gformBmp = this.CreateGraphics();
                        Rectangle srcRect = new Rectangle((int)(prevscrolleddist - 1), 0, 3, this.Height);
                        gformBmp.DrawImage(bmp, srcRect, srcRect, GraphicsUnit.Pixel);
                        DrawSlantingGuideLine(gformBmp, mapcontainer.Start, mapcontainer.End, Map, curscrolleddist, xLabelHeight);

                        gformBmp.Dispose();
                    }
                }


                
            }
         
            if (OnMouseMoving != null && (!mousedown))
            {
                EventArgs ee = new EventArgs();
                OnMouseMoving(this, ee);
            }
            

        }

        /// <summary>
        /// Snaps the x position to the nearest bar and draws a vertical line there. Example: Left
        /// 0, Width 400, bars 100 to 199 and x 203 give value 100 + (int)(50.24 + 0.5) = 150 and a
        /// line at 50 × 400 / 99 ≈ 202.0. The line's x is stored in prevscrolleddist for the next
        /// erase.
        /// </summary>
        private void DrawSlantingGuideLine(Graphics g, int dataStart, int dataEnd, Rectangle map, float curscrolleddist, int xLabelHeight)
        {
            if (curscrolleddist > map.Left && curscrolleddist < map.Left + map.Width)
            {

                int lenth = dataEnd - dataStart + 1;
                if (lenth < 2) return;

                int pxW = map.Width;
                int pxH = map.Height;

                System.Drawing.Pen pn = new System.Drawing.Pen(Stock.color2);
                float pxMapY = map.Height - xLabelHeight;

                //data to pixel algorithm

                //pixel index 2 value
                float pixelX = (curscrolleddist - map.Left);
                int value = dataStart + (int)((pixelX) / (map.Width) * (dataEnd - dataStart) + 0.5);

                float newpixelX = map.Left+(value-dataStart) * ((float)pxW / (float)(lenth - 1));

                g.DrawLine(pn, newpixelX, map.Top, newpixelX, map.Bottom);
                prevscrolleddist = newpixelX;
            }

        }
    

        /// <summary>
        /// Keeps End and shrinks the span to ratio times its size, but never below 30. Example: 0
        /// to 299 at 0.5 gives a span of 149 and Start 150.
        /// </summary>
        public void ZoomInAt(double ratio)
        {
            if (Indicatorobject.stock.dataClose.Count == 0) return;
            int distance2move = mapcontainer.End - mapcontainer.Start;
            distance2move = Math.Max(30, (int)(distance2move * ratio));
            mapcontainer.Start = Math.Max(0, mapcontainer.End - distance2move);
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
        }
        /// <summary>
        /// The span grows to span / ratio, but always by at least 2. When Start clamps to 0, End is
        /// recomputed from distance2move / ratio and capped at the last index.
        /// </summary>
        public void ZoomOutAt(double ratio)
        {
            if (Indicatorobject.stock.dataClose.Count == 0) return;
            int distance2move = mapcontainer.End - mapcontainer.Start;

            distance2move = Math.Max(distance2move + 2, (int)(distance2move / ratio));
            mapcontainer.Start = Math.Max(0, mapcontainer.End - distance2move);
            if (mapcontainer.Start == 0)
                mapcontainer.End = Math.Min(Indicatorobject.stock.dataClose.Count - 1, (int)(distance2move / ratio));
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
            return;
        }
        /// <summary>
        /// Shifts the window shift bars toward index 0, keeping its width, and stops at 0.
        /// </summary>
        public void Move2Start(int shift)
        {
            int temp2 = mapcontainer.End - mapcontainer.Start;
            mapcontainer.Start = Math.Max(0, mapcontainer.Start - shift);
            mapcontainer.End = mapcontainer.Start + temp2;
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
        }

        /// <summary>
        /// Shifts the window toward the last index, keeping its width, and stops at Count - 1.
        /// </summary>
        public void Move2End(int shift)
        {
            int delta = mapcontainer.End - mapcontainer.Start;
            mapcontainer.End = Math.Min(Indicatorobject.stock.dataClose.Count - 1, mapcontainer.End + shift);
            mapcontainer.Start = mapcontainer.End - delta;
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
        }

        /// <summary>
        /// The sign of speed picks the direction as in timer_play_Tick, and its size the step:
        /// speed 50 moves 5 bars per tick.
        /// </summary>
        public void Play(int speed)
        {
            // Replaces any running fling. A speed below 10 in size gives a step of 0, so the first
            // tick just stops the timer.
            this.timespan = speed;
            distspan = Math.Abs(speed);
            timer_play.Enabled = false;
            timer_wait.Enabled = false;
            timer_play.Enabled = true;
        }

        

        private void Timer_RefreshUI(object sender, EventArgs e)
        {
          
        }

        /// <summary>
        /// Asks the container to remove this chart.
        /// </summary>
        private void DeleteSlave(object sender, EventArgs e)
        {
            mapcontainer.DeleteSlave(this);//delete itself
        }
        /// <summary>
        /// Runs on resize; Draw then reallocates the bitmap at the new size.
        /// </summary>
        private void GraphRefresh(object sender, EventArgs e)
        {
            if (Indicatorobject.stock != null)
                Draw();
        }

        /// <summary>
        /// The step distspan / 10 does not decay, so playback runs at constant speed until the step
        /// is zero or the window reaches index 0 or the last index. Each step raises OnScrolled
        /// through Move2Start or Move2End.
        /// </summary>
        private void timer_play_Tick(object sender, EventArgs e)
        {
            if (distspan / 10 == 0)
            {
                timer_play.Enabled = false;
                return;
            }
            if (timespan > 0)
            {
                Move2Start(distspan / 10);
                if (mapcontainer.Start == 0)
                {
                    timer_play.Enabled = false;
                }
            }
            else
            {
                Move2End(distspan / 10);
                if (mapcontainer.End == Indicatorobject.stock.dataClose.Count - 1)
                {
                    timer_play.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Adopts another chart's window and stops its own timers; it does not raise OnScrolled, so
        /// linked charts do not trigger each other in a loop.
        /// </summary>
        public void OnOtherChartScrolled(object sender, MyScrollEventArgs e)//for slavechart link to master chart
        {
            timer_play.Enabled = false;
            timer_measureThreadCalculationDepth.Enabled = false;
            mapcontainer.Start = e.start;
            mapcontainer.End = e.end;
            this.Draw();
        }

        /// <summary>
        /// Uses the cursor position relative to this control, so the guide follows the cursor's x
        /// even while the cursor is over another chart; it applies the same half-bar threshold and
        /// erase step as the hover path.
        /// </summary>
        public void OnOtherChartMouseMoving(object sender, EventArgs e)//for slavechart link to master chart
        {
            if (Indicatorobject.stock.IsDrawMouseValue)
            {
                if (Indicatorobject.stock.dataClose.Count > 0)
                {
                    Point currentPoint = this.PointToClient(Control.MousePosition);
                    curscrolleddist = currentPoint.X;
                    if (curscrolleddist == prevscrolleddist) return;

                    float d = Math.Abs(curscrolleddist - prevscrolleddist);
                    double dd = (double)Map.Width / (mapcontainer.End - mapcontainer.Start + 1);
                    if (d < dd / 2)
                        return;

                    Graphics gformBmp = this.CreateGraphics();
                    Rectangle srcRect = new Rectangle((int)(prevscrolleddist - 1), 0, 3, this.Height);
                    gformBmp.DrawImage(bmp, srcRect, srcRect, GraphicsUnit.Pixel);
                    DrawSlantingGuideLine(gformBmp, mapcontainer.Start, mapcontainer.End, Map, curscrolleddist, xLabelHeight);

                    gformBmp.Dispose();
                }
            }
        }

        /// <summary>
        /// Stops this chart's momentum when the user presses on a linked chart.
        /// </summary>
        public void OnOtherChartMouseClick(object sender, EventArgs e)//for slavechart link to master chart
        {
            timer_play.Enabled = false;
            timer_wait.Enabled = false;
        }

        /// <summary>
        /// Recalculates only on OK with changed parameters; ForceRedrawOnce is needed because the
        /// window has not moved.
        /// </summary>
        private void MyParaSetting(object sender, EventArgs e)
        {
            if (Indicatorobject.ShowParaMeterDialog() == DialogResult.OK)//set indicator's parameter
            {
                if (Indicatorobject.IsParaChanged == false) return;
                Indicatorobject.CalculateALL();
                ForceRedrawOnce = true;
                this.Draw();
            }
           
            
        }

        /// <summary>
        /// Copies this indicator's dataPOI into the master's stock and turns on its POI drawing
        /// before the forced redraw, so the master shows the new points.
        /// </summary>
        private void SendOscillatorProcess(object sender, EventArgs e)
        {

           

            mapcontainer.master.fnd.dataPOI = Indicatorobject.dataPOI;
            mapcontainer.master.SetDrawPOI(true);
            mapcontainer.master.ForceRedrawOnce = true;
            mapcontainer.master.Draw();
            this.ForceRedrawOnce = true;
            this.Draw();

        }

        /// <summary>
        /// Writes the cached bitmap as PNG whatever extension is chosen; if nothing has been drawn
        /// yet, nothing is saved.
        /// </summary>
        private void SaveGraph(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = Resources.newpicname;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.FileName = MyStaticMethodMgr.StaticMethodMgr.Step_5();
            saveFileDialog1.Title = Resources.savethegraph;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (bmp == null)
                {
                    return;
                }

                bmp.Save(saveFileDialog1.FileName, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Double-click toggles the height. Example: with mapheight 157 the height goes 157 → 314 →
        /// 157, and each change redraws through SizeChanged.
        /// </summary>
        private void SwitchMapSize(object sender, MouseEventArgs e)
        {
            if (this.Height > mapheight)
                this.Height = Math.Max(mapheight, this.Height / 2);
            else
                this.Height = Math.Min(mapheight * 2, this.Height * 2);
        }



        /// <summary>
        /// Wheel zoom applies only while the pointer is inside the control; wheel up zooms in.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (fnd.dataClose.Count == 0)
                return;
            Point currentPoint = this.PointToClient(Control.MousePosition);
            if (currentPoint.X < 0 || currentPoint.X > this.Width)
                return;
            if (currentPoint.Y < 0 || currentPoint.Y > this.Height)
                return;
            if (e.Delta > 0)
                ZoomIn();
            else
                ZoomOut();
        }

        /// <summary>
        /// Steps one level down in ScaleDiction, stopping at 0, and keeps End. Example: an entry of
        /// 120 with End 500 gives Start 380.
        /// </summary>
        public void ZoomIn()
        {
            if (fnd.dataClose.Count == 0) return;
            mapcontainer.ScaleIndex = Math.Max(0, mapcontainer.ScaleIndex - 1);
            
            int temp1 = mapcontainer.ScaleDiction[mapcontainer.ScaleIndex];
            mapcontainer.Start = Math.Max(0, mapcontainer.End - temp1);
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
        }
        public void ZoomOut()
        {
            if (fnd.dataClose.Count == 0) return;
            // No zoom-out once the current level already covers all the data.
            if (mapcontainer.ScaleDiction[mapcontainer.ScaleIndex] >= fnd.dataClose.Count) return;
            mapcontainer.ScaleIndex = Math.Min(mapcontainer.ScaleDiction.Count - 1, mapcontainer.ScaleIndex + 1);
            int temp1 = mapcontainer.ScaleDiction[mapcontainer.ScaleIndex];
            mapcontainer.Start = Math.Max(0, mapcontainer.End - temp1);
            // When Start clamps to 0, End is reset so the window stays one level wide. Example:
            // with 1000 bars, End 100 and level 240, the window becomes 0 to 240.
            if (mapcontainer.Start == 0)
                mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, temp1);
            this.Draw();
            if (this.OnScrolled != null)
            {
                MyScrollEventArgs mp = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                this.OnScrolled(this, mp);
            }
            return;
        }


    }




}
