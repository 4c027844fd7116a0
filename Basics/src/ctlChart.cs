/*
 * A WinForms user control that draws a price chart of the Stock in fnd using offscreen bitmaps,
 * lets the user pan and zoom it with mouse drag, wheel and timers, and trains an AForge
 * backpropagation network on the closing prices on a worker thread. Draw leads to DrawThread,
 * which sizes three bitmaps to the control, lays out the chart and indicator rectangles with
 * GetRectangles, and paints either the prediction line or the candle view into ScreenBitmap before
 * copying it to the screen. Draw_Candle keeps two cached layers: StaticBitmap holds axes, labels
 * and prices and is rebuilt only when the visible range or a display flag differs from the last*
 * snapshot, and IndicatorBitmap copies it and adds the network output. Mouse and timer handlers
 * change Start and End, call Draw and raise OnScrolled. Train copies data into BuffData and starts
 * Train_BP, which hands progress and final results back to the UI thread with Invoke and ends by
 * raising OnTrainFinished.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;

namespace Basics
{
	/// <summary>
	/// Public fields such as fnd, Start, End and the colors are plain fields with no setter logic,
	/// so changing them shows nothing until Draw is called.
	/// </summary>
	public class ctlChart : System.Windows.Forms.UserControl
	{
		#region Windows 窗体设计器生成的代码
		public ctlChart()
		{
			//该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		#endregion
		
		/// <summary>
		/// Owns the context menu and the three timers, so Dispose releases them together.
		/// </summary>
		private System.ComponentModel.IContainer components=null;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem exportToBitmapToolStripMenuItem;
        /// <summary>
        /// Inertial scrolling after a fast drag or a Play call; its Interval is never set, so it
        /// ticks at the WinForms default.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Repeated zooming after fast wheel turns, stepping in the direction saved in wheelDelta.
        /// </summary>
        private System.Windows.Forms.Timer MoveChartUICtrlTimer;
        /// <summary>
        /// Enabled at start with a 500 ms interval; each tick clears ZoomCounter, which makes the
        /// wheel handler's notch count a per-half-second rate.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
		#region 用作双缓冲技术
		public Color backgroundcolor = Color.Black;
		public Color foregroundcolor = Color.White;
		public Color gridlinecolor = Color.DarkGray;
        /// <summary>
        /// Final composite that is copied to the control, repainted by OnPaintBackground and saved
        /// by the export menu item.
        /// </summary>
        private Bitmap ScreenBitmap=null;
        /// <summary>
        /// Copy of StaticBitmap plus the network overlay; it is composited into ScreenBitmap on
        /// each candle draw.
        /// </summary>
        private Bitmap IndicatorBitmap = null;
        /// <summary>
        /// Axes, labels and price data; kept between draws so unchanged frames skip this work. The
        /// three bitmaps are always created and recreated together at the control size.
        /// </summary>
        private Bitmap StaticBitmap = null;

		#endregion

        #region 图上面的矩形区域
        /// <summary>
        /// Price plot area; IndexMaps holds one rectangle per indicator panel below it, both
        /// refilled by GetRectangles on every draw.
        /// </summary>
        public Rectangle Map = new Rectangle();
        public List<Rectangle> IndexMaps = new List<Rectangle>();
        #endregion


		/// <summary>
		/// Inclusive indices into fnd.dataClose of the visible window; panning keeps End - Start
		/// constant, zooming changes it.
		/// </summary>
		public Stock fnd = new Stock();
		public int Start = 0;
		public int End = 0;
        /// <summary>
        /// Index in dataClose where training data begins; dataBp[j] lines up with
        /// dataClose[BpStartSize + j], and Train copies dataClose from this index.
        /// </summary>
        public int BpStartSize = 0;
		/// <summary>
		/// Pixel height of the strip at the bottom of Map reserved for X labels; year labels use a
		/// second strip above it.
		/// </summary>
		public int xLabelHeight = 17;

        //是否需要重绘indicator所画图区域
        public bool redrawLayer1 = false;
        /// <summary>
        /// Both layer flags are recomputed on every Draw_Candle call, so setting them from outside
        /// has no effect; ForceRedrawOnce is the way to force a full rebuild.
        /// </summary>
        public bool redrawLayer2 = false;
        //是否强制重新画
        public bool ForceRedrawOnce = false;

        /// <summary>
        /// Target pixel gap between Y labels, used to work out how many labels fit in the plot
        /// height.
        /// </summary>
        public int YlabelPixel = 30;

		/// <summary>
		/// Reentrancy guard for DrawThread; Train_BP also checks it so progress updates are skipped
		/// while a draw runs.
		/// </summary>
		public bool IsDrawing = false;
        
        public int oldIndexCount = 0;
        /// <summary>
        /// Counted on each DrawThread call and printed in red at (0,160) next to the draw time.
        /// </summary>
        int drawcount = 0;

		#region 自动滚动需要的参数
		/// <summary>
		/// Snapshot of the inputs used for the last StaticBitmap build; Draw_Candle compares them
		/// with the current values to decide whether layer 1 must be redrawn.
		/// </summary>
		int lastStart = 0,lastEnd = 0;//用来保存一条线的起始终止索引
		bool lastIsDrawData = false,lastIsDrawBpData = false;//参数的判定依据，用来判断是否改变了参数
		bool lastIsDrawError = false,lastIsDrawRecognize=false;//参数的判定依据，用来判断是否改变了参数
        int lastKstyle =1;//参数的判定依据，用来判断是否改变了参数,K线样式
  		bool lastIsDrawKPercent=true;//参数的判定依据，用来判断是否改变了参数
		/// <summary>
		/// Updated on every mouse move and passed to Draw_Candle.
		/// </summary>
		float mousePositionX = 0;//鼠标位置
		#endregion
       


		/// <summary>
		/// Drag and fling state: the down/up points and tick counts give a pixel speed in
		/// OnMouseUp, and scrollDistance is the fling length in data points.
		/// </summary>
		bool isDragging=false;
		int mouseDownTick=0,mouseUpTick=0,scrollSpeed=0;
		int scrollDistance=0;
		/// <summary>
		/// Wheel notches seen since timer2 last cleared it; three or more switch to timer-driven
		/// zooming.
		/// </summary>
		public int ZoomCounter=0;
		private Point mouseDownPoint,mouseUpPoint,lastMousePoint;
        int wheelDelta = 0;
		/// <summary>
		/// Step used by timer-driven zooming; single wheel notches use 0.8 instead, so timed
		/// zooming moves in smaller steps.
		/// </summary>
		double zoomRatio = 0.9;
        public bool IsDrawName = true;
		// 必须给用户控件重载的 Dispose 方法
		protected override void Dispose( bool disposing )
		{
			// Disposing components stops and frees the timers and the context menu.
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}
		/// <summary>
		/// Only timer2 starts enabled; timer1 and MoveChartUICtrlTimer are switched on by mouse,
		/// wheel and Play.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.exportToBitmapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.MoveChartUICtrlTimer = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToBitmapToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 26);
            // 
            // exportToBitmapToolStripMenuItem
            // 
            this.exportToBitmapToolStripMenuItem.Name = "exportToBitmapToolStripMenuItem";
            this.exportToBitmapToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.exportToBitmapToolStripMenuItem.Text = "Export to bitmap";
            this.exportToBitmapToolStripMenuItem.Click += new System.EventHandler(this.exportToBitmapToolStripMenuItem_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MoveChartUICtrlTimer
            // 
            this.MoveChartUICtrlTimer.Tick += new System.EventHandler(this.MoveChartUICtrlTimer_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // ctlChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Name = "ctlChart";
            this.Size = new System.Drawing.Size(462, 122);
            this.Load += new System.EventHandler(this.ctlChart_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctlChart_MouseMove);
            this.SizeChanged += new System.EventHandler(this.ctlChart_SizeChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #region SCROLL
        /// <summary>
        /// OnScrolled carries the new Start and End after every pan or zoom; OnTraining fires on
        /// the UI thread every 20 training iterations; OnTrainFinished fires after final results
        /// are stored.
        /// </summary>
        public event ScrolledEventhandler OnScrolled;
        public event TrainingEventhandler OnTraining;
        public event System.EventHandler OnTrainFinished;
        #endregion 


		#region OnPaintBackground&OnPaint
        /// <summary>
        /// Repaints from the cached ScreenBitmap, so covering and uncovering the control shows the
        /// last frame without redrawing the chart.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (this.ScreenBitmap != null)
            {
                e.Graphics.DrawImage(this.ScreenBitmap,0,0);
            }

        }
		#endregion

       
		#region Map,IndexMaps

		/// <summary>
		/// Lays out a 20 px left margin, a 100 px right margin for Y labels and 84 px per indicator
		/// panel plus 4 px at the bottom. Example: a 462x122 control with one indicator reserves 88
		/// px, giving Map = (20,0,342,34) and a panel at y 37 with height 80.
		/// </summary>
		public void GetRectangles()
		{
			int Left = 20;
			int Right = 100;
			int Top = 0;
			int Bottom = 10;

			int IndexCount = fnd.GetIndexCount();
            int IndexRectHeight = 80;

            Bottom = (IndexRectHeight + 4) * IndexCount + 4;

			Map = new Rectangle(Left,Top,this.Width-Left-Right,this.Height-Top-Bottom);

			IndexMaps.Clear();
			for(int k = 0;k<IndexCount; k++)
			{
				// Panel k starts at Map.Bottom + k*80 + (k+1)*3, so each panel sits 3 px below the
				// previous one; for k = 1 that is Map.Bottom + 86.
				Rectangle rect = new Rectangle(Left,Map.Bottom+k*IndexRectHeight+(k+1)*3,Map.Width,IndexRectHeight);

				IndexMaps.Add(rect);
			}
		}
		#endregion

		#region 画图

		/// <summary>
		/// Entry point for every redraw; zero width or height is skipped because Bitmap cannot be
		/// created with a zero size, and a call made while a draw is running is dropped, not
		/// queued.
		/// </summary>
		public void Draw()
		{

            if (fnd == null)
            {
                return;
            }

            if (this.Width == 0 || this.Height == 0) return;

            if (!IsDrawing)
            {
                DrawThread();
            }
		}

        /// <summary>
        /// Runs on the calling thread; callers from a worker thread must go through Invoke, as
        /// Train_BP does.
        /// </summary>
        public void DrawThread()
        {
            if (IsDrawing)
            {
                return;
            }

            IsDrawing = true;
            drawcount++;


            //get rectangles area needed
            if (this.ScreenBitmap != null)
            {
                // After a resize the old layers no longer match, so all three are rebuilt and
                // ForceRedrawOnce makes Draw_Candle repaint StaticBitmap instead of copying a
                // blank one.
                if (ScreenBitmap.Width != this.Width || this.ScreenBitmap.Height != this.Height)
                {
                    this.ForceRedrawOnce = true;

                    ScreenBitmap.Dispose();
                    IndicatorBitmap.Dispose();
                    StaticBitmap.Dispose();
                    ScreenBitmap = new Bitmap(this.Width, this.Height);
                    IndicatorBitmap = new Bitmap(this.Width, this.Height);
                    StaticBitmap = new Bitmap(this.Width, this.Height);	

                }
            }
            else
            {
                ScreenBitmap = new Bitmap(this.Width, this.Height);//创建缓冲用的内存
                IndicatorBitmap = new Bitmap(this.Width, this.Height);
                StaticBitmap = new Bitmap(this.Width, this.Height);	

            }

            // Recomputed on every draw so the layout follows both the control size and the current
            // indicator count.
            GetRectangles();

            Graphics g = Graphics.FromImage(ScreenBitmap);//创建画家，它将在那块内存上画图
            g.Clear(backgroundcolor);

            // Elapsed milliseconds for the drawing below, printed in gray at the top left.
            int nStart = Environment.TickCount;
            // With no close or prediction data, a centered loading message is all that is drawn.
            if (fnd.dataClose.Count == 0 && fnd.dataPredict.Count == 0)
            {
                Font font = new Font("", 12, FontStyle.Bold);
                string text = "加载中，请稍后...";
                g.DrawString(text, font, Brushes.Gray, this.Width / 2 - g.MeasureString(text, font).Width / 2, this.Height / 2);
            }



            // The prediction view plots every dataPredict value with its own axes via DrawLine;
            // the normal view draws Start..End as candles or a line.
            if (IsPridictView)
            {
                if (fnd.dataPredict.Count != 0)
                {
                    DrawLine(g, 0, fnd.dataPredict.Count - 1, Map, fnd.dataPredict, true);       
 
                }
            }
            else
            {
                if (fnd.dataClose.Count != 0)
                {
                    Draw_Candle(g, Start, End, Map, this.mousePositionX);

                    int IndexCount = fnd.GetIndexCount();
                    
                    IndicatorObject indicator = new IndicatorObject();

                    // Counts the indicator panels used so far; IndexMaps[n] must exist, so
                    // fnd.GetIndexCount() has to include the price band panel when this branch
                    // runs.
                    int n = 0;//indexmap一共有几个了
                    if (fnd.IsDrawPriceBrand && fnd.dataPriceBrand.Count > 0)
                    {
                        indicator.DrawIndex(g, Start, End, IndexMaps[n], fnd.dataPriceBrand, DrawType.singlebar, Pens.Aquamarine, Pens.White, this.Font, "PriceBand", true);
                        n++;
                    }

                }
            }
            nStart = Environment.TickCount - nStart;
            g.DrawString(nStart.ToString(),this.Font,Brushes.Gray,0,0);
            g.DrawString(drawcount.ToString(), this.Font, Brushes.Red, 0, 160);

            // Paints straight onto the control instead of waiting for a paint message, so the new
            // frame appears at once, even during a drag.
            Graphics ControlGraphics = this.CreateGraphics();
            ControlGraphics.DrawImage(ScreenBitmap, 0, 0);

            g.Dispose();
            IsDrawing = false;
		}
		/// <summary>
		/// Rebuilds StaticBitmap and IndicatorBitmap only when needed and then copies
		/// IndicatorBitmap onto g. A myEnd past the data count returns before any layer is touched,
		/// so the frame keeps only the cleared background.
		/// </summary>
		void Draw_Candle(Graphics g,int myStart,int myEnd,Rectangle myMap,float mousePosi)
		{
            if (myEnd > fnd.dataClose.Count) return;
			
			// Layer 1 depends on the visible range and on every display flag that changes how
			// prices are drawn.
			if (
				myStart != this.lastStart || myEnd != this.lastEnd || 
				this.lastIsDrawData != fnd.IsDrawData 
                || this.lastIsDrawError != fnd.IsDrawError || lastIsDrawRecognize != fnd.IsDrawRecognize
                || lastKstyle != Stock.Kstyle || lastIsDrawKPercent != fnd.IsDrawKPercent)	
			{
				redrawLayer1 = true;
			}
			else
				redrawLayer1 = false;

            if (ForceRedrawOnce)
            {
                redrawLayer1 = true;
            }

            // Layer 2 copies StaticBitmap, so it must also be rebuilt whenever layer 1 is; during
            // training it is rebuilt on every call so new network output shows.
            if (myStart != this.lastStart || myEnd != this.lastEnd 
                || this.IsTraining || this.lastIsDrawBpData != fnd.IsDrawBpData
                || this.redrawLayer1 != false)
            {
                redrawLayer2 = true;
            }
            else
            {
                redrawLayer2 = false;
            }

            if (redrawLayer1 == true )
            {
                #region 画Layer1
                Graphics newG = Graphics.FromImage(this.StaticBitmap);
                newG.Clear(this.backgroundcolor);

                // Fewer than 2 points would make the x step (Width / (IndexCount - 1)) divide by
                // zero; returning here skips the snapshot update, the final copy and the
                // ForceRedrawOnce reset.
                int IndexCount = myEnd-myStart+1;
                if(IndexCount<2) return;
				#region 求最大最小值
				// Pads the range by a tenth on each side so extremes do not touch the frame.
				// Example: min 10, max 20 gives Mmin 9 and Mmax 21.
				double Mmax = Tool.FindMax(fnd.dataClose,myStart,myEnd);
				double Mmin = Tool.FindMin(fnd.dataClose,myStart,myEnd);
                double interval = (Mmax - Mmin) / 10;
                Mmax += interval;
                Mmin -= interval;
				#endregion

				#region 求矩形的长宽，const int是XLABEL用的高度
				int Width = myMap.Width;
				int Height = myMap.Height - xLabelHeight;
				#endregion

				#region 求Pt的Y值marginY,每个y值对应的real值为floatPerHeight
				// The 0.1 floor keeps the scale finite when all visible prices are equal. Prices
				// map to y = objY - (p - Mmin) / marginY * objY, with objY the plot height above
				// the label strip.
				float marginY = (float)Math.Max(0.1,Mmax-Mmin);//求margin,至少防1
				float objY = myMap.Height - xLabelHeight;
				#endregion 

				#region 画坐标系
				Pen drawPen = new Pen(this.gridlinecolor);

                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                newG.DrawLine(drawPen, myMap.Left, myMap.Top, myMap.Left, myMap.Height);
				newG.DrawLine(drawPen,myMap.Left,myMap.Bottom - xLabelHeight ,myMap.Left+myMap.Width,myMap.Bottom - xLabelHeight);

                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;


                #region 画LabelX
                Pen grayPen = new Pen(this.gridlinecolor);
                grayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                // The first spacing from 5, 8, 10, 20 that gives fewer labels than the threshold
                // is used; if none does, the spacing stays 1000. Example: width 342 gives
                // threshold 11, and 100 points pick 10 because 100/10 = 10 < 11.
                int nMeaThreshold = myMap.Width / 30;//x标签与x标签的间距
                if (fnd.datalables.Count != 0)//有数据点特殊化处理
                {
                    nMeaThreshold = myMap.Width / 50;//x标签与x标签的间距
                }
                int nMeaSpace = 1000;
                string DayXSpace = "5,8,10,20";
                string[] MyDayXSpace = DayXSpace.Split(',');
                int[] XSpace = new int[MyDayXSpace.Length];
                for (int k = 0; k < XSpace.Length; k++)
                {
                    XSpace[k] = int.Parse(MyDayXSpace[k]);
                }
                for (int k = 0; k < XSpace.Length; k++)
                {
                    if ((IndexCount / XSpace[k]) < nMeaThreshold)
                    {
                        nMeaSpace = XSpace[k];
                        break;
                    }
                }

                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                int nLastYear = 0, nLastMonth = 0;

                // Date labels are read as year (chars 0-3), month (4-5) and day (6-7); each entry
                // needs at least 8 digits there, and datalables must cover every index up to
                // myEnd, or parsing or indexing throws.
                if (fnd.datalables.Count != 0)
                {
                    for (int i = 0; i < IndexCount; i++)
                    {
                        string lableString = fnd.datalables[myStart + i];
                        int curYear = int.Parse(lableString.Substring(0, 4));
                        int curMonth = int.Parse(lableString.Substring(4, 2));

                        // With fewer than 35 spans visible, every point gets a gridline and its
                        // day number.
                        if (myEnd - myStart < 35)
                        {
                            float y0 = myMap.Bottom - xLabelHeight;
                            float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                            newG.DrawLine(grayPen, x0, myMap.Top, x0, myMap.Bottom);
                            newG.DrawString(lableString.Substring(6, 2), this.Font, Brushes.Gray, x0 , y0 + 5);

                        }


                        // nLastMonth and nLastYear start at 0, so the first visible point always
                        // counts as a new month and a new year; month marks are drawn only when
                        // under 500 spans are visible.
                        if (nLastMonth != curMonth)
                        {
                            nLastMonth = curMonth;
                            if (myEnd - myStart < 500)
                            {
                                float y0 = myMap.Bottom - xLabelHeight;
                                float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                                newG.DrawLine(grayPen, x0, myMap.Top, x0, myMap.Bottom);
                                newG.DrawString(lableString.Substring(6, 2), this.Font, Brushes.Gray, x0, y0 + 5);
                                newG.DrawString(curMonth.ToString().PadLeft(2), this.Font, Brushes.Blue, x0 - newG.MeasureString("0".PadLeft(1), this.Font).Width, y0 + 5);
                            }
                        }
                        if (nLastYear != curYear)
                        {
                            // Year labels sit one label strip higher than day and month labels, so
                            // they do not overlap.
                            float y0 = myMap.Bottom - 2 * xLabelHeight;
                            float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                            newG.DrawLine(grayPen, x0, myMap.Top, x0, myMap.Bottom);
                            newG.DrawString(curYear.ToString(), this.Font, Brushes.Red, x0 - newG.MeasureString("0000", this.Font).Width / 2, y0 + 5);

                            nLastYear = curYear;
                        }


                    }
                }
                else
                {
                    for (int i = 0; i < IndexCount; i++)
                    {
                        // Without date labels, a gridline goes on each point whose 1-based index
                        // is a multiple of the spacing. Example: spacing 10 and myStart 0 mark i =
                        // 9 with "10".
                        if ((i + myStart + 1) % nMeaSpace == 0)
                        {
                            float y0 = myMap.Bottom - xLabelHeight;
                            float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                            newG.DrawLine(grayPen, x0, myMap.Top, x0, myMap.Bottom);
                            newG.DrawString((myStart + i + 1).ToString(), this.Font, Brushes.Gray, x0 - newG.MeasureString((myStart + i).ToString(), this.Font).Width / 2, y0 + 5);
                        }
                    }
                }

				
				#endregion

				#region 画LabelY
				// nMrkCount is how many labels fit at YlabelPixel spacing; the step is the first
				// from the list that gives fewer labels over the padded range. Example: plot
				// height 230 gives 7, and a range of 12 picks 5, since 12/1 = 12 but 12/5 = 2.4.
				int nMrkCount = (myMap.Height-xLabelHeight)/YlabelPixel;//显示5-6个标签
				double nPerPixel = (Mmax-Mmin)/(myMap.Height-xLabelHeight);
				
				drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				float nMeaSpace2 = 1000;
				string DayYSpace = "0.02,0.15,0.5,1,5,10,50,100";
				string[] MyDayYSpace = DayYSpace.Split(',');
				float[] YSpace = new float[MyDayYSpace.Length];
				for(int k=0;k<YSpace.Length;k++)
				{
					YSpace[k] =float.Parse(MyDayYSpace[k]);
				}
				for(int k=0;k<YSpace.Length;k++)
				{
					if( marginY/YSpace[k]<nMrkCount)
					{
						nMeaSpace2 = YSpace[k];
						break;
					}
				}

                // Runs exactly once.
                for (int i = 0; i < 1; i++)
                {
                    float PointX1 = myMap.Left;
                    float PointX2 = myMap.Left + myMap.Width;
                    // Starts at Mmin truncated to a multiple of the step; values below Mmin map
                    // below the baseline and are dropped by the height check below. Example: Mmin
                    // 9 and step 5 start at 5, and the first drawn line is 10.
                    float PointY = (float)(((int)(Mmin / nMeaSpace2)) * nMeaSpace2);


                    while (PointY <= Mmax)
                    {
                        float PointY2 = (float)(myMap.Top + objY - ((PointY - Mmin) / marginY) * objY);

                        // Lines inside the two bottom label strips are skipped so they do not
                        // cover day, month and year labels.
                        if (PointY2 <= myMap.Bottom - 2 * xLabelHeight)
                        {
                            newG.DrawLine(grayPen, PointX1, PointY2, PointX2, PointY2);
                            string valueY = "";
                            // Decimals follow the step: 0.02 shows three places, 0.15 and 0.5 show
                            // two, larger steps show one.
                            if (Math.Abs(nMeaSpace2) <= 0.07)
                            {
                                valueY = PointY.ToString("F3");
                            }
                            else if (Math.Abs(nMeaSpace2) <= 0.7)
                            {
                                valueY = PointY.ToString("F2");
                            }
                            else
                            {
                                valueY = PointY.ToString("F1");
                            }
                            // Labels go in the right margin GetRectangles reserves, centered on
                            // the line by half a glyph height.
                            newG.DrawString(valueY, this.Font, Brushes.Gray, myMap.Right + 5, PointY2 - newG.MeasureString("索", this.Font).Height / 2);
                        }
                        PointY += nMeaSpace2;
                    }
                }
                Rectangle drawArea = new Rectangle(myMap.X, myMap.Y, myMap.Width + 5, myMap.Height);
                newG.DrawRectangle(drawPen, drawArea);
				#endregion
			
				#endregion

                #region 画点线
                // Same scale as marginY and objY above, so candles line up with the grid.
                float YHeight = (float)Math.Max(0.1, Mmax - Mmin);
                float XHeight = myMap.Height - xLabelHeight;
                // Each candle body is two thirds of the x step, at least 2 px wide. Example: width
                // 342 and 100 points give a step of 3.45, a LineWidth of 1.15 and a body of 2.3.
                float LineWidth = (float)Math.Max(1.0, ((float)Width) / (IndexCount - 1) / 3.0);
                float CandleWidth = LineWidth * 2;

                drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                for (int i = 0; i < IndexCount; i++)
                {
                    float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                    float y0 = objY - (float)(fnd.dataClose[myStart + i] - Mmin)/YHeight * XHeight;	

                    if (fnd.IsDrawData)
                    {
                        // Candles are drawn only when high data exists, bodies are wider than 2 px
                        // and Stock.Kstyle is nonzero; otherwise a blue close line is drawn.
                        // dataOpen and dataLow must be as long as dataHigh, since only dataHigh is
                        // checked.
                        if (fnd.dataHigh.Count > 0 && LineWidth > 1 && Stock.Kstyle != 0)
                        {

                            float y0_1 = objY - (float)(fnd.dataOpen[myStart + i] - Mmin) / YHeight * XHeight;
                            float y0_2 = objY - (float)(fnd.dataHigh[myStart + i] - Mmin) / YHeight * XHeight;
                            float y0_3 = objY - (float)(fnd.dataLow[myStart + i] - Mmin) / YHeight * XHeight;
                            // Y grows downward, so y0 < y0_1 means close above open: rising
                            // candles are DarkOrange and outlined, falling ones GreenYellow and
                            // filled only.
                            if (y0 < y0_1)
                            {
                                float lineHeight = Math.Max(1.0f, y0_1 - y0);
                                newG.DrawLine(Pens.DarkOrange, x0, y0_2, x0, y0_3);
                                newG.FillRectangle(Brushes.DarkOrange, x0 - LineWidth, y0, CandleWidth, lineHeight);
                                newG.DrawRectangle(Pens.DarkOrange, x0 - LineWidth, y0, CandleWidth, lineHeight);
                            }
                            else
                            {
                                float lineHeight = Math.Max(1.0f, y0 - y0_1);
                                newG.DrawLine(Pens.GreenYellow, x0, y0_2, x0, y0_3);
                                newG.FillRectangle(Brushes.GreenYellow, x0 - LineWidth, y0_1, CandleWidth, lineHeight);
                            }
                        }
                        else	//画线
                        {
                            // The last point has no next point to join.
                            if (i != IndexCount - 1)
                            {
                                float x0_1 = myMap.Left + (i + 1) * ((float)Width / (float)(IndexCount - 1));
                                float y0_1 = objY - (float)(fnd.dataClose[myStart + i + 1] - Mmin) / YHeight * XHeight;
                                newG.DrawLine(Pens.Blue, x0, y0, x0_1, y0_1);
                            }
                        }
                    }
                    
                }

                //gross error redraw
                if (fnd.IsDrawError)
                {
                    // dataGrossError holds indices into dataClose; each visible one becomes a red
                    // dashed line from the top to Map.Bottom.
                    for (int i = 0; i < fnd.dataGrossError.Count; i++)
                    {
                        int idx = fnd.dataGrossError[i];

                        if (idx >= myStart && idx <= myEnd)
                        {
                            float x0 = myMap.Left + (idx - myStart) * ((float)Width / (float)(IndexCount - 1));
                            drawPen.Color = Color.Red;

                            drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            newG.DrawLine(drawPen, x0, 0, x0, myMap.Bottom);
                        }

                    }
                }

                //draw recognize results
                if (fnd.IsDrawRecognize && fnd.PatternIdx != -1)
                {
                    // Shades the matched pattern window PatternIdx..PatternIdx +
                    // PatternRecognizewindowsize - 1 with 50-alpha green, clamped to Map, when it
                    // reaches into the visible range.
                    if (fnd.PatternIdx + fnd.PatternRecognizewindowsize >= myStart && fnd.PatternIdx <= myEnd)
                    {
                        int start = fnd.PatternIdx;
                        float x0 = myMap.Left + (start - myStart) * ((float)Width / (float)(IndexCount - 1));
                        x0 = Math.Max(x0, myMap.Left);

                        int end = fnd.PatternIdx+fnd.PatternRecognizewindowsize - 1;
                        float x1 = myMap.Left + (end - myStart) * ((float)Width / (float)(IndexCount - 1));
                        x1 = Math.Min(x1, myMap.Left + myMap.Width);

                        SolidBrush greenBrush = new SolidBrush(Color.FromArgb(50, 0, 255, 0));
                        newG.FillRectangle(greenBrush, x0, 0, x1 - x0, myMap.Height - xLabelHeight);

                        if (fnd.Simularity != -1)
                        {
                            newG.DrawString("simularity:"+fnd.Simularity.ToString("F2"), this.Font, Brushes.Gray, x0, 0);
                        }

                    }

                    //当前的图
                    if (fnd.dataClose.Count - fnd.PatternRecognizewindowsize - fnd.RecognizeChecksize < myEnd)
                    {
                        int start = fnd.dataClose.Count - fnd.PatternRecognizewindowsize - fnd.RecognizeChecksize;
                        float x0 = myMap.Left + (start - myStart) * ((float)Width / (float)(IndexCount - 1));
                        x0 = Math.Max(x0, myMap.Left);

                        int end = fnd.dataClose.Count - fnd.RecognizeChecksize - 1;
                        float x1 = myMap.Left + (end - myStart) * ((float)Width / (float)(IndexCount - 1));
                        x1 = Math.Min(x1, myMap.Left + myMap.Width);

                        SolidBrush greenBrush = new SolidBrush(Color.FromArgb(50, 0, 255, 0));
                        newG.FillRectangle(greenBrush, x0, 0, x1-x0, myMap.Height - xLabelHeight);
                    }
                }
                #endregion

                // The snapshot is taken only after a full layer 1 rebuild; lastIsDrawBpData is
                // kept in the layer 2 block.
                lastStart = myStart;
				lastEnd = myEnd;
				
				lastIsDrawData = fnd.IsDrawData;

                lastIsDrawError = fnd.IsDrawError;
                lastIsDrawRecognize = fnd.IsDrawRecognize;
                lastKstyle = Stock.Kstyle;
                lastIsDrawKPercent = fnd.IsDrawKPercent;


				#endregion
			}

            if (redrawLayer2)
            {

                #region 画Layer2
                // Layer 2 starts as a copy of the fresh or cached StaticBitmap, so the overlay is
                // redrawn without redrawing prices.
                Graphics newG = Graphics.FromImage(this.IndicatorBitmap);
                newG.Clear(this.BackColor);
                newG.DrawImage(this.StaticBitmap, 0, 0);

                // A single-pass loop so that break can skip the whole overlay when IsDrawBpData is
                // off.
                for (int k = 0; k <= 0; k++)
                {
                    if (!fnd.IsDrawBpData) break;

                    int IndexCount = myEnd - Start + 1;
                    if (IndexCount < 2) return;
                    #region 求最大最小值
                    // Uses the same padded range as layer 1 so the network line sits on the price
                    // scale.
                    double Mmax = Tool.FindMax(fnd.dataClose, myStart, myEnd);
                    double Mmin = Tool.FindMin(fnd.dataClose, myStart, myEnd);
                    double interval = (Mmax - Mmin) / 10;
                    Mmax += interval;
                    Mmin -= interval;
                    #endregion

                    #region 求矩形的长宽，const int是XLABEL用的高度
                    int Width = myMap.Width;
                    int Height = myMap.Height - xLabelHeight;
                    #endregion

                    #region 求Pt的Y值marginY,每个y值对应的real值为floatPerHeight
                    float marginY = (float)Math.Max(0.1, Mmax - Mmin);//求margin,至少防1
                    float objY = myMap.Height - xLabelHeight;
                    #endregion 

                    Pen grayPen = new Pen(Color.Gray);

                    if (fnd.dataBp.Count != 0)
                    {
                        for (int i = 0; i < IndexCount; i++)
                        {
                            float x0 = myMap.Left + i * ((float)Width / (float)(IndexCount - 1));
                            if (fnd.dataBp.Count != 0)
                            {
                                if (i != IndexCount - 1)
                                {
                                    // dataBp[j] is the value for dataClose[BpStartSize + j], so
                                    // segments start at BpStartSize. Example: BpStartSize 100 and
                                    // myStart 90 first draw at i = 10 from dataBp[0] to dataBp[1];
                                    // dataBp must reach index myEnd - BpStartSize.
                                    if (BpStartSize <= i + myStart)
                                    {
                                        float y0 = objY - (float)(fnd.dataBp[myStart + i - BpStartSize] - Mmin) / marginY * objY;

                                        float x0_1 = myMap.Left + (i + 1) * ((float)Width / (float)(IndexCount - 1));
                                        float y0_1 = objY - (float)(fnd.dataBp[myStart + i - BpStartSize + 1] - Mmin) / marginY * objY;

                                        newG.DrawLine(Pens.Teal, x0, y0, x0_1, y0_1);
                                    }
                                }
                            }

                            // Gray marker labelled "预测起点" at index dataClose.Count - checkSize -
                            // 1, drawn only when it falls strictly inside the visible range.
                            if (fnd.dataClose.Count - checkSize > myStart)
                            {
                                if (fnd.dataClose.Count - checkSize < myEnd)
                                {
                                    float x = myMap.Left + (fnd.dataClose.Count - checkSize - myStart - 1) * ((float)Width / (float)(IndexCount - 1));
                                    newG.DrawLine(Pens.Gray, x, 0, x, myMap.Height - xLabelHeight);
                                    newG.DrawString("预测起点", this.Font, Brushes.Gray, x, myMap.Height - xLabelHeight - newG.MeasureString("0000", this.Font).Height);

                                }
                            }

                            // Marker labelled "神经网络起点" at BpStartSize, under the same visibility
                            // rule.
                            if (BpStartSize > myStart)
                            {
                                if (BpStartSize < myEnd)
                                {
                                    float x = myMap.Left + (BpStartSize - myStart) * ((float)Width / (float)(IndexCount - 1));
                                    newG.DrawLine(Pens.Gray, x, 0, x, myMap.Height - xLabelHeight);
                                    newG.DrawString("神经网络起点", this.Font, Brushes.Gray, x, myMap.Height - xLabelHeight - newG.MeasureString("0000", this.Font).Height);

                                }
                            }

                            // Unlabelled marker at BpStartSize + windowSize - 1, the last point of
                            // the first input window.
                            if (BpStartSize + windowSize - 1 > myStart)
                            {
                                if (BpStartSize + windowSize - 1 < myEnd)
                                {
                                    float x = myMap.Left + (BpStartSize + windowSize - 1 - myStart) * ((float)Width / (float)(IndexCount - 1));
                                    newG.DrawLine(Pens.Gray, x, 0, x, myMap.Height - xLabelHeight);
                                }
                            }
                        }
                    }

                }

                lastIsDrawBpData = fnd.IsDrawBpData;

                #endregion

            }
            // A call with nothing changed only recopies the cached IndicatorBitmap.
            g.DrawImage(this.IndicatorBitmap, 0, 0);

            ForceRedrawOnce = false;

		}

        /// <summary>
        /// Plots data[myStart..myEnd] as a teal line scaled to the same padded range as the
        /// candles, optionally with axes, integer X labels and evenly spaced Y gridlines.
        /// </summary>
        void DrawLine(Graphics g, int myStart, int myEnd, Rectangle myMap, List<double> data,bool IsDrawCoord)
		{
			int IndexCount = myEnd-myStart+1;

            if (IndexCount < 2) return;

			#region 求最大最小值
			double Mmax = Tool.FindMax(data,myStart,myEnd);
			double Mmin = Tool.FindMin(data,myStart,myEnd);
            double interval = (Mmax - Mmin) / 10;
            Mmax += interval;
            Mmin -= interval;
			#endregion

			#region 求矩形的长宽，const int是XLABEL用的高度
			int Width = myMap.Width;
			int Height = myMap.Height - xLabelHeight;
			#endregion

			#region 画坐标系
            Pen grayPen = new Pen(Color.Gray);

            if (IsDrawCoord)
            {
                g.DrawLine(grayPen, myMap.Left, myMap.Top, myMap.Left, myMap.Bottom - xLabelHeight);
                g.DrawLine(grayPen, myMap.Left, myMap.Bottom - xLabelHeight, myMap.Left + myMap.Width, myMap.Bottom - xLabelHeight);

                #region 画LabelX
                int nMeaThreshold = myMap.Width / 20;//x标签与x标签的间距
                // nMeaSpace is how many points share one numbered tick, at least 1. Example: width
                // 342 gives a threshold of 17, so 30 points number every point and 100 points
                // every 5th.
                int nMeaSpace = Math.Max(1, IndexCount / nMeaThreshold);//10个标签里面有几个需要写数字下来
                for (int i = 0; i < IndexCount; i++)//画X轴坐标
                {
                    float y0 = myMap.Bottom - xLabelHeight;
                    float y0_1 = y0 - 3;
                    // Every point gets a 3 px tick above the baseline.
                    float x0 = myMap.Left + i * ((float)myMap.Width / (float)(IndexCount - 1));
                    g.DrawLine(grayPen, x0, y0, x0, y0_1);
                    if (i % nMeaSpace == 0)
                    {
                        g.DrawLine(grayPen, x0, y0, x0, y0_1 + 3);
                        g.DrawString((myStart + i).ToString(), this.Font, Brushes.Gray, x0 - g.MeasureString((myStart + i).ToString(), this.Font).Width / 2, y0 + 5);

                    }

                }
                #endregion

                #region 画LabelY
                // Y gridlines sit every plotHeight / nMrkCount pixels (integer division), and the
                // label converts pixels back to values as Mmax - PointY * nPerPixel. Example: a
                // 210 px plot gives 7 marks 30 px apart, lines for i = 1..6, drawn left of Map.
                int nMrkCount = (myMap.Height - xLabelHeight) / 30;
                double nPerPixel = (Mmax - Mmin) / (myMap.Height - xLabelHeight);

                grayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                for (int i = 1; i < nMrkCount; i++)
                {
                    float PointX1 = myMap.Left;
                    float PointX2 = myMap.Left + myMap.Width;
                    float PointY = myMap.Top + i * ((myMap.Height - xLabelHeight) / nMrkCount);
                    g.DrawLine(grayPen, PointX1, PointY, PointX2, PointY);
                    string valueY = (Mmax - PointY * nPerPixel).ToString("F3");
                    g.DrawString(valueY, this.Font, Brushes.Gray, PointX1 - g.MeasureString(valueY.ToString(), this.Font).Width, PointY - g.MeasureString(i.ToString(), this.Font).Height / 2);
                }
                Rectangle drawArea = new Rectangle(myMap.X, myMap.Y, myMap.Width + 3, myMap.Height);
                g.DrawRectangle(grayPen, drawArea);
                #endregion

            }
			#endregion 

            #region 画点线

            grayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            float YHeight = (float)Math.Max(0.1, Mmax - Mmin);
            float XHeight = myMap.Height - xLabelHeight;

            for (int i = 0; i < IndexCount; i++)
            {
                // Here y0 holds the horizontal pixel and x0 the vertical one.
                float y0 = myMap.Left + i * ((float)myMap.Width / (float)(IndexCount - 1));
                float x0 = XHeight - (float)(data[myStart + i] - Mmin) / YHeight * XHeight;

                if (i != IndexCount - 1)
                {
                    float y0_1 = myMap.Left + (i + 1) * ((float)myMap.Width / (float)(IndexCount - 1));
                    float x0_1 = XHeight - (float)(data[myStart + i + 1] - Mmin) / YHeight * XHeight;
                    g.DrawLine(Pens.Teal, y0, x0, y0_1, x0_1);
                }

            }

            #endregion	
        }
		#endregion

       
		#region Mouse相关函数
        private void ctlChart_Load(object sender, System.EventArgs e)
        {
        }
		/// <summary>
		/// Focus lets the control receive wheel events; stopping both timers halts any fling or
		/// timed zoom as soon as the chart is grabbed.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown(e);
			isDragging=true;
			Cursor.Current=Cursors.SizeAll;
			mouseDownPoint=this.PointToClient(Control.MousePosition);
			lastMousePoint=this.PointToClient(Control.MousePosition);
			mouseDownTick=Environment.TickCount;
			MoveChartUICtrlTimer.Enabled=false;
			timer1.Enabled=false;
		}

		/// <summary>
		/// Turns the drag into a fling: speed in pixels per second, distance converted to data
		/// points.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)//
		{
			mouseUpTick=Environment.TickCount;
			isDragging=false;
			base.OnMouseUp(e);
			Cursor.Current=Cursors.Default;

            if (this.IsPridictView) return;
            if (fnd.dataClose.Count == 0) return;


			mouseUpPoint=this.PointToClient(Control.MousePosition);
			int length = mouseUpPoint.X-mouseDownPoint.X;
			double miao=Math.Abs(mouseUpTick-mouseDownTick)/1000.0;
			// If press and release share a tick count, scrollSpeed keeps its previous value.
			if(miao!=0)
			{
				scrollSpeed=(int)(length/miao);

			}
			// Example: a 200 px drag in 0.1 s gives 2000 px/s; with 100 points over 342 px that is
			// 58 points, and timer1 then moves 5 points per tick.
			double x1=(End - Start + 1.0)/Map.Width;
			int s_jl = (int)Math.Abs(length*x1);
			scrollDistance=s_jl;
			if(Math.Abs(scrollSpeed)>800)
			{
				timer1.Enabled=false;
				MoveChartUICtrlTimer.Enabled=false;
				timer1.Enabled=true;
			}
		}
		/// <summary>
		/// Records the pointer X for every move; while dragging it pans by the pixel change since
		/// the last move event.
		/// </summary>
		private void ctlChart_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = this.PointToClient(Control.MousePosition);
			mousePositionX = point.X;

			if(isDragging)
			{
                if (this.IsPridictView) return;

                if (fnd.dataClose.Count == 0) return;


				int x = point.X-lastMousePoint.X;

				// Moves under one point's width round to a shift of 0 and, since lastMousePoint
				// still updates, do not add up across events.
				double ratio = (End - Start + 1.0) / Map.Width;
				int shift = (int)Math.Abs(x*ratio);
				
				lastMousePoint = point;

				// Dragging right shows earlier data; the span End - Start is kept, and clamping
				// moves the other end with it.
				if (x > 0)//拖着数据往前
				{
					int days = End-Start;
					Start = Math.Max(0, Start - shift);
					End = Start + days;

				}
				else//拖着数据往后
				{
					int days = End-Start;
					End = Math.Min(fnd.dataClose.Count-1, End + shift);
					Start = End - days;

				}

				Draw();

                if (OnScrolled != null)
                {
                    MyScrollEventArgs e1 = new MyScrollEventArgs(Start, End, false);
                    OnScrolled(this, e1);
                }
			
			}

            // With mouse values on, every hover triggers a full draw.
            if (fnd.IsDrawMouseValue && this.IsPridictView == false && isDragging == false)
			{
				Draw();
			}

		}

		/// <summary>
		/// Narrows the span with End fixed, to no fewer than 30 spans. Example: span 100 at ratio
		/// 0.8 becomes 80, Start = End - 80.
		/// </summary>
		public void ZoomInAt(double ratio)
		{
            if (this.IsPridictView) return;

            if (fnd.dataClose.Count == 0) return;


			int days = End-Start;
			days = Math.Max(30, (int)(days * ratio));
			Start = Math.Max(0, End - days);
			Draw();
			if(OnScrolled!=null)
			{
				MyScrollEventArgs e1=new MyScrollEventArgs(Start,End,false);
				OnScrolled(this,e1);
			}
			
		}

		/// <summary>
		/// Widens the span by at least 2 with End fixed; once Start reaches 0, End is reset to days
		/// / ratio capped at the last index. Example: End 50, span 50, ratio 0.8 gives days 62,
		/// Start 0 and End 77 if the data allows.
		/// </summary>
		public void ZoomOutAt(double ratio)
		{
            if (this.IsPridictView) return;

            if (fnd.dataClose.Count == 0) return;


			int days = End-Start;
			days = Math.Max(days+2, (int)(days / ratio));
			Start = Math.Max(0, End - days);
			if(Start==0)
			{
				End = Math.Min(fnd.dataClose.Count-1, (int)(days / ratio));
			}
			Draw();
			if(OnScrolled!=null)
			{
				MyScrollEventArgs e1=new MyScrollEventArgs(Start,End,false);
				OnScrolled(this,e1);
			}
		}

		/// <summary>
		/// Shifts the window toward index 0 by shift points, keeping the span; unlike the zoom
		/// methods it does not check the view mode or empty data.
		/// </summary>
		public void Move2Start(int shift)
		{
			int days = End-Start;
			Start = Math.Max(0, Start - shift);
			End = Start + days;
			Draw();
			if(OnScrolled!=null)
			{
				MyScrollEventArgs e1=new MyScrollEventArgs(Start,End,false);
				OnScrolled(this,e1);
			}
		}

		/// <summary>
		/// Shifts the window toward the last close by shift points, keeping the span.
		/// </summary>
		public void Move2End(int shift)
		{
			int days = End-Start;
			End = Math.Min(fnd.dataClose.Count-1, End + shift);
			Start = End - days;
			Draw();
			if(OnScrolled!=null)
			{
				MyScrollEventArgs e1=new MyScrollEventArgs(Start,End,false);
				OnScrolled(this,e1);
			}
		}

		#endregion

		#region timer相关函数
		/// <summary>
		/// Each tick moves a fixed tenth of scrollDistance, which never shrinks, so the fling runs
		/// at constant speed until it hits an edge; distances under 10 stop at once. A positive
		/// speed, from a rightward drag, moves toward the start.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (scrollDistance / 10 == 0)
			{
				timer1.Enabled = false;
				return;
			}
			if (scrollSpeed > 0)
			{
				Move2Start(scrollDistance/10);
				if (Start == 0)
				{
					timer1.Enabled = false;
				}
			}
			else 
			{
				Move2End(scrollDistance/10);
				if (End == fnd.dataClose.Count - 1)
				{
					timer1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Starts continuous scrolling: the sign of speed picks the direction and |speed| / 10
		/// points move per tick. Example: Play(-50) moves 5 points toward the end on each tick.
		/// </summary>
		public void Play(int speed)
		{
			scrollSpeed = speed;
			scrollDistance = Math.Abs(speed);
			MoveChartUICtrlTimer.Enabled = false;
			timer1.Enabled = false;
			timer1.Enabled = true;
		}

		/// <summary>
		/// Keeps zooming in the last wheel direction at zoomRatio until all data is shown or the
		/// span drops below 40; ZoomInAt's floor of 30 makes the zoom-in case always end.
		/// </summary>
		private void MoveChartUICtrlTimer_Tick(object sender, System.EventArgs e)
		{
			if(wheelDelta<0)
			{
				ZoomOutAt(zoomRatio);
				if(Start == 0 && End == fnd.dataClose.Count - 1)
				{
					MoveChartUICtrlTimer.Enabled = false;
				}
			}
			else
			{
				ZoomInAt(zoomRatio);
				if (End - Start < 40)
				{
					MoveChartUICtrlTimer.Enabled = false;
				}
			}
		}


     

		#endregion

		/// <summary>
		/// Ignores wheel events while the pointer is outside the control.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			Point point = this.PointToClient(Control.MousePosition);
			if(point.X<0 || point.X>this.Width)
				return;

			if (point.Y < 0 || point.Y > this.Height)
				return;

			// A delta of more than one notch counts twice; once three counts build up within
			// timer2's 500 ms window, the timer takes over zooming instead of applying this step.
			// Example: two quick notches give two 0.8 steps, and the third starts
			// MoveChartUICtrlTimer.
			ZoomCounter++;
			if(Math.Abs(e.Delta)>120)
			{
				ZoomCounter++;
			}
			if(ZoomCounter>=3)
			{
				MoveChartUICtrlTimer.Enabled = false;
				timer1.Enabled = false;
				MoveChartUICtrlTimer.Enabled = true;
	
			}
			else
			{

				if (e.Delta > 0)
				{
					ZoomInAt(0.8);
				}
				else
				{
					ZoomOutAt(0.8);
				}
			}
			// Saved after use so the timer zooms in the direction of the latest notch.
			wheelDelta = e.Delta;
		}

        private void timer2_Tick(object sender, EventArgs e)
        {
            ZoomCounter = 0;
        }

        #region BpLearning

        /// <summary>
        /// Settings read by Train and Train_BP; changes take effect on the next Train call.
        /// </summary>
        public double learningRate = 0.1;					// learning rate
        public double momentum = 0.0;						// momentum
        public double sigmoidAlphaValue = 2.0;
        public int windowSize = 10;
        /// <summary>
        /// The last checkSize closes are held out of training and used as the test region.
        /// </summary>
        public int checkSize = 30;
        /// <summary>
        /// Number of future points forecast after training.
        /// </summary>
        public int predictionSize = 30;
        /// <summary>
        /// Epoch limit; 0 means the loop ends only on low error or needToStop.
        /// </summary>
        public int iterations = 3000;
        public bool IsRandomTrain = false;
        /// <summary>
        /// The first entry sets windowSize, every later entry is a layer's neuron count, and the
        /// last also sets outputsize. Example: "10,5,1" gives windowSize 10, layers {5,1} and
        /// outputsize 1.
        /// </summary>
        public string layers = "10,1";
        /// <summary>
        /// Polled once per epoch by the training loop.
        /// </summary>
        public bool needToStop = false;

        Thread backpropThread = null;
        /// <summary>
        /// One row per predicted index: column 0 holds i + windowSize and column 1 the network
        /// estimate for BuffData[i + windowSize].
        /// </summary>
        double[,] bpResults = null;

        private int[] hiddenLayersSize={10};
        public int outputsize=1;
        /// <summary>
        /// When set, test-region inputs are replaced by earlier predictions, so the held-out tail
        /// is forecast step by step.
        /// </summary>
        public bool IsRecursivePridction = false;
        bool IsTraining=false;
        /// <summary>
        /// Copy of dataClose from BpStartSize, taken before the thread starts so training reads a
        /// fixed series.
        /// </summary>
        List<double> BuffData = new List<double>();

        /// <summary>
        /// Switches DrawThread to plot dataPredict instead of the candle view.
        /// </summary>
        public bool IsPridictView = false;
        /// <summary>
        /// Parses layers, copies the series and starts Train_BP on a foreground thread, which keeps
        /// the process alive until training ends.
        /// </summary>
        public void Train()
        {
            if (IsTraining) return;
            string[] PerLayer = layers.Split(',');
            hiddenLayersSize = new int[PerLayer.Length-1];
            windowSize = int.Parse(PerLayer[0]);
            outputsize = int.Parse(PerLayer[hiddenLayersSize.Length]);
            for (int i = 0; i < hiddenLayersSize.Length; i++)
            {
                hiddenLayersSize[i] = int.Parse(PerLayer[i + 1]);
            }

            needToStop = false;

            BuffData.Clear();
            for (int i = BpStartSize; i < fnd.dataClose.Count; i++)
            {
                BuffData.Add(fnd.dataClose[i]);
            }


            backpropThread = new Thread(new ThreadStart(Train_BP));
            backpropThread.Start();
       
        }

        void Train_BP()
        {
            IsTraining = true;

            // Counts windows whose inputs and targets lie before the held-out tail. Example: 200
            // points, checkSize 30, windowSize 10, outputsize 1 give 159 samples.
            int samples = BuffData.Count - checkSize - windowSize - outputsize;
            if (samples < 0)
            {
                IsTraining = false;
                return;
            }
            double minValue = Tool.FindMin(BuffData, 0, BuffData.Count - 1);
            double maxValue = Tool.FindMax(BuffData, 0, BuffData.Count - 1);
            // Maps min..max to -0.85..0.85, inside the bipolar sigmoid's output range. Example:
            // min 10, max 20 give ratio 0.17, so 10 becomes -0.85 and 20 becomes 0.85; outputs are
            // inverted with (y + 0.85) / ratio + offset.
            double ratio = 1.7 / (maxValue - minValue);

            double offset = minValue;

            double[][] input = new double[samples][];
            double[][]teacher = new double[samples][];

            for (int i = 0; i < samples; i++)
            {
                input[i] = new double[windowSize];
                teacher[i] = new double[outputsize];

                for (int j = 0; j < windowSize; j++)
                {
                    // Sample i takes BuffData[i..i+windowSize-1] as input and the next outputsize
                    // values as targets.
                    input[i][j] = (BuffData[i + j] - offset) * ratio - 0.85;

                }
                for (int j = 0; j < outputsize; j++)
                {
                    teacher[i][j] = (BuffData[i + windowSize + j] - offset) * ratio - 0.85;

                }
            }

            // The input count is windowSize, and the layer array already ends with the output
            // layer.
            AForge.ActivationNetwork network = new AForge.ActivationNetwork(new AForge.BipolarSigmoidFunction(sigmoidAlphaValue), windowSize, hiddenLayersSize);
            AForge.Learning.BackPropagationLearning backProp = new AForge.Learning.BackPropagationLearning(network);

            backProp.LearningRate = learningRate;
            backProp.Momentum = momentum;
            backProp.IsRandomTrain = IsRandomTrain;

            //迭代学习
            int iteration = 1;
            // Rows for every window over the data plus predictionSize future points. Example: 200
            // points, window 10, prediction 30 give 220 rows, the last predicting index 229.
            int N = BuffData.Count - windowSize + predictionSize;
            bpResults = new double[N, 2];   

            double[] networkInput = new double[windowSize];

            for( int i = 0;i<N;i++)
            { 
                bpResults[i,0] = i+windowSize;
            }

            

            while (!needToStop)
            {
                EventHandler reportProgress = null;

                double learningError = 0;
                double testingError = 0;

                // Divided by samples for a per-sample error, the value the 0.0001 stop test uses.
                double error = backProp.RunEpoch(input, teacher) / samples;

                int count = BuffData.Count - windowSize;
                // Each epoch re-runs every window and splits absolute errors: rows in the last
                // checkSize count as testing error, the rest as learning error.
                for (int i = 0; i < count; i++)
                {
                    for (int j = 0; j < windowSize; j++)
                    {
                        networkInput[j] = (BuffData[i + j] - offset) * ratio - 0.85;
                    }

                    if (IsRecursivePridction)
                    {
                        // Inside the held-out tail, inputs at or after index start come from
                        // earlier predictions, read from row t - windowSize for index t. Example:
                        // 200 points, check 30, window 10 give start 170; at i = 165 the last 5
                        // inputs come from rows 160..164.
                        if (i > BuffData.Count - windowSize - checkSize)
                        {
                            int start = BuffData.Count - checkSize;
                            int overlap = i + windowSize - start;
                            if (overlap < windowSize)
                            {
                                for (int j = 0; j < overlap; j++)
                                {
                                    networkInput[windowSize - overlap + j] = (bpResults[start + j - windowSize, 1] - offset) * ratio - 0.85;
                                }
                            }
                            else
                            {
                                for (int j = 0; j < windowSize; j++)
                                {
                                    networkInput[j] = (bpResults[i - windowSize + j, 1] - offset) * ratio - 0.85;
                                }
                            }
                        }
                    }

                    bpResults[i,1] = (network.Compute(networkInput)[0] + 0.85) / ratio + offset;

                    if (i >= count - checkSize)
                    {
                        testingError += Math.Abs(bpResults[i, 1] - BuffData[windowSize + i]);
                    }
                    else
                    {
                        learningError += Math.Abs(bpResults[i, 1] - BuffData[windowSize + i]);
                    }

                }

                // Re-predicts the first held-out values from the last real window, overwriting
                // those rows, for up to outputsize values.
                for (int j = 0; j < windowSize; j++)
                {
                    networkInput[j] = (BuffData[BuffData.Count - checkSize - windowSize + j] - offset) * ratio - 0.85;
                }

                double[] output = network.Compute(networkInput);

                for (int i = 0; i < outputsize && i < checkSize; i++)
                {
                    bpResults[BuffData.Count - checkSize - windowSize + i, 1] = (output[i] + 0.85) / ratio + offset;
                }

                iteration++;
                if (error < 0.0001)
                    break;

                if (iterations != 0 && iteration > iterations)
                    break;

                // Every 20 epochs the lambda runs on the UI thread through Invoke, which blocks
                // this thread until it returns; it is skipped while a draw is running. dataBp gets
                // the first windowSize raw values and then the predictions, keeping the alignment
                // with BuffData.
                if (iteration % 20 == 0)
                {
                    reportProgress = (object progressSender, EventArgs progressArgs) =>
                    {
                        fnd.dataBp.Clear();
                        for (int i = 0; i < windowSize; i++)
                        {
                            fnd.dataBp.Add(BuffData[i]);
                        }

                        for (int i = 0; i < BuffData.Count - windowSize; i++)//
                        {
                            fnd.dataBp.Add(bpResults[i, 1]);
                        }

                        if (OnTraining != null)
                        {
                            MyTrainingEventArgs e = new MyTrainingEventArgs(iteration, learningError, testingError);
                            OnTraining(this, e);
                            // Lets the UI handle pending messages while this handler runs.
                            Application.DoEvents();
                        }

                        Draw();
                    };

                    try
                    {
                        if (IsDrawing == false)
                        {
                            Invoke(reportProgress);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                    }

                }
            }

            // Rolls forward predictionSize steps: step i feeds the estimates in rows
            // Count-2*windowSize+i onward and stores the output as the estimate for index Count +
            // i. Example: 200 points, window 10: step 0 reads rows 180..189 and writes row 190.
            // BuffData must hold at least 2*windowSize points.
            fnd.dataPredict.Clear();
            for (int i = 0; i < predictionSize; i++)
            {
                for (int j = 0; j < windowSize; j++)
                {
                    networkInput[j] = (bpResults[BuffData.Count - windowSize - windowSize + i + j, 1] - offset) * ratio - 0.85;
                }
                double output = (network.Compute(networkInput)[0] + 0.85) / ratio + offset;
                bpResults[BuffData.Count - windowSize + i, 1] = output;
                fnd.dataPredict.Add(output);

            }

            // Overwrites the first future rows with the output for the last real window;
            // dataPredict keeps the rolled values.
            for (int j = 0; j < windowSize; j++)
            {
                networkInput[j] = (BuffData[BuffData.Count - windowSize + j] - offset) * ratio - 0.85;
            }
            double[] lastOutput = network.Compute(networkInput);
            for (int i = 0; i < outputsize && i < predictionSize; i++)
            {
                bpResults[BuffData.Count - windowSize + i, 1] = (lastOutput[i] + 0.85) / ratio + offset;
            }

            // FinishBpLearning runs on the UI thread, and IsTraining stays true until it returns.
            EventHandler finished = new EventHandler(FinishBpLearning);
            try
            {
                Invoke(finished);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            IsTraining = false;
        }



        #endregion

        /// <summary>
        /// Saves the last composited frame as PNG; the default name joins the date and time parts
        /// without zero padding.
        /// </summary>
        private void exportToBitmapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = ("png files ( *.png ) | *.png | All files ( *.* ) | *.* ");//设置文件类型
            dialog.RestoreDirectory = true;             //保存对话框是否记忆上次打开的目录 
            dialog.FilterIndex = 1;                 //设置默认格式（可以不设）
            dialog.FileName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString();//设置默认文件名（可以不设）
            dialog.Title = "Save as";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (ScreenBitmap != null)
                {
                    ScreenBitmap.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// Redrawing here lets DrawThread rebuild the bitmaps at the new size.
        /// </summary>
        private void ctlChart_SizeChanged(object sender, EventArgs e)
        {
            Draw();
        }
        #region BP计算结束
        /// <summary>
        /// Copies the final results into dataBp in the same layout as the progress updates; future
        /// rows are not copied, since Train_BP puts them in dataPredict.
        /// </summary>
        void FinishBpLearning(object sender,EventArgs e)
        {
            fnd.dataBp.Clear();
            for (int i = 0; i < windowSize; i++)
            {
                fnd.dataBp.Add(this.BuffData[i]);
            }

            for (int i = 0; i < BuffData.Count - windowSize; i++)//
            {

                fnd.dataBp.Add(bpResults[i, 1]);

            }

            Draw();

            if (OnTrainFinished != null)
            {
                EventArgs e1 = new EventArgs();
                OnTrainFinished(this, e1);
            }
        }
        #endregion
    }
}
