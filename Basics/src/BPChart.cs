namespace Basics
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Threading;
	using AForge;
	using AForge.Learning;

	/// <summary> 
	/// 
	/// 함수가 포함된 클래스
	/// 
	///  </summary>
	public class BPChart : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer inertiaTimer;
		private System.Windows.Forms.Timer zoomTimer;

		public event TrainingEventhandler OnTraining;
		public event EventHandler OnTrainFinished;

		public Rectangle Map;
		public double min;
		public double max;
		private Bitmap m_rb;
		private Point StartPoint;
		private Point EndPoint;
		private Point LastPoint;

		private System.ComponentModel.IContainer components = null;

		public MovingAverage ma30 = new MovingAverage();
		public List<double> dataBp = new List<double>();
		public List<double> dataPredict = new List<double>();
		public string Name = "";
		public Stock fnd = new Stock();
		public List<IndicatorObject> listIndicatorobject = new List<IndicatorObject>();

		/// <summary>
		/// Inclusive indices into fnd.dataClose for the visible range.
		/// </summary>
		public int Start = 0;
		public int End = 0;
		public int xLabelHeight = 17;
		public int YlabelPixel = 30;

		/// this is set to true when application starts. used to force redraw the old part of bitmap
		public bool ForceRedrawOnce = false;

		// this is set to true when application running some code then redraw was neccessary.
		// if true, it will not draw (to ignore draw messages)
		public bool IsDrawing = false;

		public Convertor converter = new Convertor();

		/// this value set to true upon a click on the panel. then application will 
		/// start tracking mouse position changes
		private bool IsTracking = false;

		/// sizeto determine how fast user dragged the mwindow
		private int tStart = 0;

		/// sizeto determine how fast user dragged the mwindow
		private int tEnd = 0;

		/// to determine how fast and in which direction the package moved (px per sec)
		private int panSpeed = 0;

		/// to determine how much to pan
		private int panSize = 0;

		/// determines how rapid user has clicked on panel
		/// if user clicks on panel once, there is no problem
		/// but if user clicks very rapidly like 10 times a second then something 
		/// should be done
		public int ZoomCounter = 0;

		/// to determine what x mouse pointer is now. 
		private float x = 0;

		private double ZoomRatio = 0.9;

		public bool IsDrawName = true;

		public bool needToStop = false;
		private System.Threading.Thread trainThread = null;
		private double[,] datamoumin = null;

		/// <summary>
		/// Index in dataClose where training data begins, and the offset between dataBp and
		/// dataClose.
		/// </summary>
		public int BpStartSize = 0;

		#region InputFiels FiledsHere

		/// learningRate: This is the learning rate, which controls the amount of adjustment made during training. 
		public double learningRate = 0.1;

		/// This is the momentum coefficient, which controls the amount of dampening applied
		/// to change in weights between iterations.  // 관성 정도, 가속화 정도
		public double momentum = 0.0;

		/// This is the alpha value used by the sigmoid activation function, representing the degree of sigmoid smoothing. 
		public double sigmoidAlphaValue = 2.0;

		/// 참조데이터개수
		public int windowSize = 10;
		/// 학습범위
		public int checkSize = 30;
		/// 예측하고싶은 구간의 블럭개수
		public int predictionSize = 30;

		/// This is the number of learning iterations.
		public int iterations = 3000;

		/// This determines if initial values are set in a random or deterministic way
		public bool IsRandomTrain = false;

		/// string value to contain window size, hidden layer info and output size
		public string layers = "10,10,1";
		#endregion

		/// interface value, formatted like 30,10,5,1
		/// first value(30) is input neuron number and followed by hidden layer neurons
		/// and the last one concludes number of output value. 
		/// so this 30, 10, 5, 1 means 30 input -> hidden Layer 10 -> hidden Layer 5 -> 1 output
		private int[] hiddenLayer = { 10 };

		/// number of output connection, so that usually 1
		public int outputsize = 1;

		/// boolean variable to determine training recursive learning or not
		/// in short, if true, then output value become next input. 
		/// so if input layer is 30 and output value is 1, then after training 
		/// network will calculate next value using previous 29 and new trained value
		/// it will continue that until finish predictionSize
		public bool IsRecursivePridction = false;

		/// If this is set to true, training is working. if then, it ignores duplicated call.
		private bool ThreadState = false;
		private List<double> trainStartValues = new List<double>();

		public BPChart()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.inertiaTimer = new System.Windows.Forms.Timer(this.components);
			this.zoomTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.animate);
			// 
			// inertiaTimer
			// 
			this.inertiaTimer.Tick += new System.EventHandler(this.inertiaTimer_Tick);
			// 
			// zoomTimer
			// 
			this.zoomTimer.Tick += new System.EventHandler(this.zoomTimer_Tick);
			// 
			// BPChart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BPChart";
			this.Size = new System.Drawing.Size(438, 207);
			this.Load += new System.EventHandler(this.OnLoad);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.mouseMoveHandler);
			this.SizeChanged += new System.EventHandler(this.windowResizeHandler);
			this.ResumeLayout(false);
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			Draw();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground (e);
			// Repaints show the last rendered frame without recomputing it.
			if(m_rb!= null)
				e.Graphics.DrawImage((Image)m_rb,0,0);
			
		}

		/// <summary>
		/// Main draw funciton designed to invoke main draw function from other code then directly give control to
		/// main draw Thread and return immediately. 
		/// </summary>
		public void Draw()
		{
			// A Bitmap cannot have zero width or height, so nothing is drawn while the control is
			// collapsed.
			if(this.Width == 0 || this.Height == 0)
				return;
			if(this.IsDrawing == true)
				return;
			
			DrawThread();
		}


		/// <summary>
		/// Main draw function to display graph
		/// </summary>
		public void DrawThread()
		{
			
			if(this.IsDrawing == true)
				return;
			// A draw request made while one is running is dropped, not queued.
			int funcStart = Environment.TickCount;
			IsDrawing = true;

			if(m_rb!=null)
			{		
				// Both bitmaps are recreated whenever the control size no longer matches them.
				if(m_rb.Width != this.Width || m_rb.Height != this.Height || fnd.bufferBmp0.Height != this.Height)
				{			
					// application started
					ForceRedrawOnce = true;	 
					m_rb.Dispose();
					m_rb = new Bitmap(this.Width, this.Height);	
					fnd.bufferBmp0 = new Bitmap(this.Width,this.Height);
				}
			}
			else
			{
				m_rb = new Bitmap(this.Width, this.Height);	
				fnd.bufferBmp0 = new Bitmap(this.Width,this.Height);
			}
			
			Graphics bufferGraphic = Graphics.FromImage(m_rb);	
			
			bufferGraphic.Clear(Stock.color1);

			if(fnd.dataClose.Count == 0)
			{
				Brush brush = new SolidBrush(Stock.color2);
				Font fnt = new Font("",30,FontStyle.Regular);
				string str = "No Data";
				bufferGraphic.DrawString(str,fnt,brush,this.Width/2-bufferGraphic.MeasureString(str,fnt).Width/2,(this.Height/2));

				Pen p = new Pen(Stock.color1);
				float k = bufferGraphic.MeasureString(str,fnt).Height;
				for(int m=0;m<k;m+=2)
					bufferGraphic.DrawLine(p,0,this.Height/2+m,this.Width,this.Height/2+m);
			}
			if(fnd.dataClose.Count > 0)
			{
				// The plot area leaves 50 px on the right, where drawMouseValues puts the price
				// box, 20 px above and 10 px below.
				Map = new Rectangle(0,20,this.Width-50,this.Height-30);
				if(fnd.dataHigh.Count > 0)
				{
					// High and low span wider than closes, so they set the range when present.
					max = Tool.FindMax(fnd.dataHigh, Start, End);
					min = Tool.FindMin(fnd.dataLow, Start, End);
				}
				else
				{
					max = Tool.FindMax(fnd.dataClose,Start,End);
					min = Tool.FindMin(fnd.dataClose,Start,End);
				}			

				// Pads the range by a tenth on each side. High 110 and low 90 give max 112 and min
				// 88.
				double margin = (max-min)/10.0;
				max = max + margin;
				min = min - margin;

				converter.Init(Stock.Coordination,max,min,Map.Bottom,Map.Top);

				/// STEP 1. draw indicator
				for(int k=0;k<this.listIndicatorobject.Count;k++)
				{
					IndicatorObject indi = (IndicatorObject)(this.listIndicatorobject[k]);
					indi.Draw(converter,bufferGraphic,Start,End,Map,x,true,this.min,this.max,xLabelHeight,YlabelPixel,this.Font);
				}
			
				

				/// draw the backpropgation
				if(dataBp.Count>0)
				{
					DrawBP(bufferGraphic,Start,End,Map,x,this.min,this.max,xLabelHeight,YlabelPixel,this.Font);
				}

				ForceRedrawOnce = false;
			}
			/// calc execution time
			funcStart = Environment.TickCount-funcStart;			


			/// Now screen it.
			Graphics panelG = this.CreateGraphics();
			panelG.DrawImage((Image)m_rb,0,0);

			bufferGraphic.Dispose();

			IsDrawing = false;
		}

		public void DrawBP(Graphics g,int start, int end, Rectangle map, float nowx, double min, double max, int xLabelHeight, int ylabelPixel, Font font)
		{
			// End is inclusive, so both ends count.
			int length = end - start+1;
			/// if there is less than 2 elements; then cannot be drawn since there is no line. 
			// if there is more than 1 element, it still should return since there is no line to be drawn
			if(length<2)
				return;

			int mapWidth = map.Width;
			int mapHeight = map.Height;

			/// height of chart
			float height = (float)Math.Max(0.1,max-min);

			/// the height of x label
			float maxLabelHeight = map.Height - xLabelHeight;
			for(int n=0;n<length;n++)
			{
				// Skips the last visible point, which has no successor, and points before
				// BpStartSize, where dataBp has no entry.
				if(n == length-1 || BpStartSize > n+start) continue;
				//  draw avg line with hilo range ************** draw avg
				float x1 = map.Left + n * ((float) mapWidth / (float)(length-1));
				float y1 = 0;
			
				// dataBp begins at dataClose index BpStartSize, hence the offset. Y grows
				// downward, so min maps to maxLabelHeight and max maps to 0.
				y1 = maxLabelHeight - (float)(dataBp[start+n-BpStartSize] - min) / height * maxLabelHeight;

				float x2 =  map.Left + (n+1)*((float) mapWidth / (float)(length-1));
				float y2 = maxLabelHeight - (float)(dataBp[start+n+1-BpStartSize]-min) / height *maxLabelHeight;
				g.DrawLine(Pens.Red,x1,y1,x2,y2); // line; end


				int trainStart = this.fnd.dataClose.Count - checkSize;
				// Markers are drawn only when their index lies strictly between start and end.
				if(trainStart > start && trainStart < end)
				{
					float trainPos = map.Left + (trainStart - start-1)* ((float) mapWidth / (float)(length-1));
					g.DrawLine(Pens.Gray, trainPos,0,trainPos,map.Height-xLabelHeight);
					g.DrawString("Learn Start",this.Font,Brushes.Gray,trainPos,map.Height-xLabelHeight-g.MeasureString("Learn Start",this.Font).Height);
				}

				int predictionStart = BpStartSize;
				if(predictionStart > start && predictionStart < end)
				{
					float predPos = map.Left + (predictionStart- start)* ((float) mapWidth / (float)(length-1));
					g.DrawLine(Pens.Gray, predPos,0,predPos,map.Height-xLabelHeight);
					g.DrawString("Prediction Start",this.Font,Brushes.Gray,predPos, map.Height-xLabelHeight - g.MeasureString("Prediction Start",this.Font).Height);
				}
				int windowStart = BpStartSize + windowSize-1;
				if(windowStart > start && windowStart < end)
				{
					float predPos =  map.Left + (windowStart - start)*((float) mapWidth / (float)(length-1));
					g.DrawLine(Pens.Gray, predPos,0,predPos,map.Height-xLabelHeight);
				}
			}

		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown (e);
			// Make your changes...
			IsTracking = true;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.SizeAll;
			StartPoint = this.PointToClient(Control.MousePosition);
			LastPoint = this.PointToClient(Control.MousePosition);
			tStart = Environment.TickCount;
			inertiaTimer.Enabled = false;
			zoomTimer.Enabled = false;
		}

		/// <summary>
		/// move forward for a distance during shortinterval
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			tEnd = Environment.TickCount;
			IsTracking = false;
			base.OnMouseUp (e);
			// Make your changes...
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			if(fnd.dataClose.Count == 0)
				return;
			EndPoint = this.PointToClient(Control.MousePosition);
			int dist = EndPoint.X-StartPoint.X;
			double sec = Math.Abs(tEnd-tStart)/1000.0;
			// panSpeed is in pixels per second. A zero duration keeps the previous speed.
			if(sec != 0 )
				panSpeed = (int)(dist/sec);
			
			/// convert distance amount on chart
			double r = (End-Start+1.0)/Map.Width;
			// r is data points per pixel. 200 visible points over 400 px gives 0.5, so a 100 px
			// drag moves 50 points.
			int howmuch = (int)Math.Abs(dist * r);

			panSize = howmuch;
			// Only flicks faster than 800 px/s start inertia. Disabling before enabling restarts
			// the timer interval.
			if(Math.Abs(panSpeed) > 800) 
			{
				inertiaTimer.Enabled = false;
				zoomTimer.Enabled = false;
				inertiaTimer.Enabled = true;// start inertia panning
			}
		}

		private void mouseMoveHandler(object sender, MouseEventArgs e)
		{
			if(IsTracking == true)
			{
				Point curPos = this.PointToClient(Control.MousePosition);
				x = curPos.X;
				if(fnd.dataClose.Count == 0)
					return;
				// first figure out distance
				int dist = curPos.X - LastPoint.X; 
				// convert distance amount on chart
				double r = (End-Start+1.0)/Map.Width;
				int howmuch = (int) Math.Abs(dist * r);
				// Returns without moving LastPoint, so small moves add up until they cover a whole
				// data point.
				if(howmuch < 1)
					return;
				howmuch = (int)(howmuch * Stock.MapPanAcceleration);
				/// start point moved.
				LastPoint = curPos;
				/// if positive, then we are going to right.
				/// that means that we should move window more left
				if(dist > 0) 
				{
					// The width End-Start is kept. The side that hits 0 or the last index is
					// clamped, and the other side follows.
					int size = End-Start;
					Start = Math.Max(0,Start- howmuch);
					End = Start + size;
				}
				else
				{
					int size = End-Start;
					End = Math.Min(fnd.dataClose.Count-1,End+howmuch);
					Start = End - size;
				}
				this.Draw();
			}
			else
			{
				if(this.fnd.IsDrawMouseValue)
				{
					if(fnd.dataClose.Count > 0)
					{
						Point curPos = this.PointToClient(Control.MousePosition);
						x = curPos.X;
						// Draws on a copy of the cached frame, so the crosshair never stays in
						// m_rb and each move starts from a clean frame.
						Bitmap draw = (Bitmap)m_rb.Clone();
						Graphics g = Graphics.FromImage(draw);
						drawMouseValues(g,Start,End,Map,x,this.min,
							this.max,xLabelHeight);
						Graphics panelG = this.CreateGraphics();
						panelG.DrawImage((Image)draw,0,0);
						panelG.Dispose();
						g.Dispose();
						draw.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// x -> now x position of mouse cursor
		/// y -> now y position of mouse cursor
		/// 
		/// </summary>
		private void drawMouseValues(Graphics g,int start, int end, Rectangle map, float nowx, double bottom, double top, int xLabelHeight)
		{
			// Keeps the label lookup within the data.
			end = Math.Min(end,fnd.dataClose.Count-1);
			int y = this.PointToClient(Control.MousePosition).Y;
			if(nowx > map.Left && nowx < map.Left+map.Width)
			{
				int length = end-start+1;
				/// if there is less than 2 elements; then cannot be drawn since there is no line. 
				// if there is more than 1 element, it still should return since there is no line to be drawn
				if(length<2)
					return;
				/// since x length is given into argument, it can be scaled in.
				
				int mapWidth = map.Width;
				int mapHeight = map.Height;
				Pen pen = new Pen(Stock.color2);
				Pen pen2 = new Pen(Stock.color1);
				Brush brush2 = new SolidBrush(Stock.color2);
				Brush brush3 = new SolidBrush(Stock.color1);

				/// height of chart
				float height = (float)Math.Max(0.1,top-bottom);
				/// the height of x label
				float maxLabelHeight = map.Height - xLabelHeight;

				/// convert real mouse position to data position

				float xpos = nowx - map.Left;
				// Nearest data index: xpos 150 of 400 px over End-Start 100 gives 37.5, which
				// rounds to 38.
				int n = (int)((xpos/map.Width)*(end - start) + 0.5);
				n = start+n;
				/// x position of vertical line representing mouse cursor (image)
				float x2 = map.Left + (n - start)* ((float) mapWidth / (float)(length-1));
				
				g.DrawLine(pen,map.Left,y,map.Left+map.Width,y);
				g.DrawLine(pen,x2,map.Top,x2,map.Bottom);

				g.FillRectangle(brush2,map.Left+map.Width+5,y-10,40,18);
				g.FillRectangle(brush2,x2-10,map.Bottom,40,18);

				// Converts cursor y to a price using the current min and max.
				double price = ((map.Bottom - xLabelHeight - y)/maxLabelHeight)*height + bottom;
				g.DrawString(price.ToString("0.000"),this.Font,brush3,map.Left+map.Width+5,y-7);
				g.FillRectangle(brush2,x2-30,map.Bottom,60,18);
				g.DrawString(fnd.datalables[n],this.Font,brush3,x2-25,map.Bottom);
			}
		}


		#region Convenient Functions

		/// <summary>
		/// Increases visible area as much as ratio (shows larger scope)
		/// </summary>
		/// <param name="ratio">ratio to increase visible area</param>
		public void ZoomInAt(double ratio)
		{
			if(fnd.dataClose.Count == 0)
				return;
			int size = End-Start;
			// Keeps End fixed and never shows fewer than 30 points. 100 points at ratio 0.8 become
			// 80.
			size = (int) Math.Max(30,(int)(size*ratio));
			/// guarantee Start is always greater than or equals 0. 
			Start = (int)Math.Max(0,End-size);
			this.Draw();
		}

		/// <summary>
		/// decreases visible area as much as ratio (shows smaller scope)
		/// </summary>
		/// <param name="ratio">ratio to decrease visible area</param>
		public void ZoomOutAt(double ratio)
		{
			if(fnd.dataClose.Count == 0)
				return;
			int size = End-Start;
			/// guarantee size grows at least by 2
			size = (int) Math.Max(size+2, (int)(size/ratio));
			/// now guarantee start is greater than 0
			Start = (int)Math.Max(0,End-size);
			// When Start reaches 0, End is set from size/ratio, capped at the last index.
			if(Start == 0) /// if cannot expand in left, expand in right
				End = (int) Math.Min(fnd.dataClose.Count-1, (int)(size/ratio));
			this.Draw();
		}

		public void ViewLastRange(int range)
		{
			if(fnd.dataClose.Count == 0)
				return;
			this.End = fnd.dataClose.Count-1;
			this.Start = Math.Max(0,End-range);
			Draw();
		}
		public void ViewMove2Left(double ratio)
		{
			int r = End - Start;
			int diff = (int)(r * ratio);
			// Nothing moves when the shift rounds to 0 or the view is already at the start.
			if(diff == 0 || Start == 0)
				return;
			Start = Math.Max(0,Start-diff);
			End = Start + r;
			Draw();
		}

		public void ViewMove2Right(double ratio)
		{
			int r = End - Start;
			int diff = (int)(r * ratio);
			// Nothing moves when the shift rounds to 0 or the view already ends at the last value.
			if(diff == 0 || End == fnd.dataClose.Count-1)
				return;
			End = Math.Min(fnd.dataClose.Count-1,End+diff);
			Start = End - r;
			Draw();
		}

		public void ViewAll()
		{
			if(fnd.dataClose.Count == 0)
				return;
			End = fnd.dataClose.Count-1;
			Start = 0;
			Draw();
		}

		public void Move2Start(int shift)
		{
			int r = End - Start;
			Start = Math.Max(0,Start-shift);
			End = Start + r;
			Draw();
		}

		public void Move2End(int shift)
		{
			int r = End - Start;
			End = Math.Min(fnd.dataClose.Count-1,End+shift);
			Start = End - r;
			Draw();
		}

		public void Play(int speed)
		{
			if(fnd.dataClose.Count == 0)
				return;
			panSpeed = speed;			
			// The sign sets the direction, and the magnitude sets the shift, a tenth of it per
			// tick.
			panSize = Math.Abs(speed);
			inertiaTimer.Enabled = false;
			zoomTimer.Enabled = false;
			inertiaTimer.Enabled = true;// start inertia panning
		}


		#endregion

		/// <summary>
		/// mouse wheeling function to make chart panning and zooming
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			#region zoom in and out
			/// if there is no data return without further procedure
			if(fnd.dataClose.Count == 0)
				return;
		
			/// convert screen position to point instance
			Point curPos = this.PointToClient(Control.MousePosition);

			/// prevent if mouse cursor is out of map
			/// if mouse is outside of bounary, will not zoom in nor out

			// out of left? 
			if(curPos.X < 0 || curPos.X > this.Width)
				return;

			// out of top?
			if(curPos.Y < 0 || curPos.Y > this.Height)
				return;

			// Each wheel event counts once, and a delta above 120 counts twice. From 3 counts on,
			// zoomTimer takes over and zooms by ZoomRatio per tick.
			this.ZoomCounter = this.ZoomCounter + 1;
			/// if delta is 120, it is default, and something over 120 means fast and it counts once more
			if(Math.Abs(e.Delta) > 120)
				this.ZoomCounter++; 

			/// if total counted value is greater than 3, it is considered as fast zooming job
			if(this.ZoomCounter >= 3)
			{		
				/// disable all time, 
				/// check the zoom duration time, 
				/// enable it again
				inertiaTimer.Enabled = false;
				zoomTimer.Enabled = false;
				zoomTimer.Enabled = true;
			}
			else
			{
				/// if user is scrolling up, then zoom in
				if(e.Delta > 0)
					ZoomInAt(0.8);
				else ZoomOutAt(0.8);
				/// if user is sorlling down, then zoom out
			}
			// Its sign tells zoomTimer_Tick which way to zoom.
			this.WhellCriteria = e.Delta;
			#endregion

		}

		private void animate(object sender, System.EventArgs e)
		{
			this.ZoomCounter = 0;
		}

		/// <summary>
		/// when window is resized
		/// </summary>
		private void windowResizeHandler(object sender, System.EventArgs e)
		{
			Draw();
		}

		private void inertiaTimer_Tick(object sender, System.EventArgs e)
		{
			// A positive speed comes from a rightward drag and moves the view toward the start.
			// Each tick shifts a tenth of panSize and stops at an edge.
			if(panSize/10 == 0)
			{
				inertiaTimer.Enabled = false;
				return;
			}
			if(panSpeed > 0)
			{	
				Move2Start(panSize/10);
				if(Start == 0)
					inertiaTimer.Enabled = false;
			}
			else
			{
				Move2End(panSize/10);
				if(End == fnd.dataClose.Count-1)
					inertiaTimer.Enabled = false;
			}
		}

		private int WhellCriteria = 0;
		private void zoomTimer_Tick(object sender, System.EventArgs e)
		{			
			/// positive, zoom in
			if(this.WhellCriteria >= 0)
			{
				ZoomInAt(ZoomRatio);
				// Stops at the 30-point floor that ZoomInAt enforces.
				if((End-Start) <= 30) 
					zoomTimer.Enabled = false;
			}
			/// negative zoom out
			else
			{
				ZoomOutAt(ZoomRatio);
				// Stops once all data is visible.
				if(Start == 0 && End == fnd.dataClose.Count-1)
					zoomTimer.Enabled = false;
			}
		}

		public void OnOtherChartMouseClick(Object sender,EventArgs e)
		{
			inertiaTimer.Enabled = false;
			zoomTimer.Enabled = false;
		}

		#region TrainThread

		/// <summary>
		/// Starter of train function. This function calls new thread to evaluate time consuming computations
		/// </summary>
		public void Train()
		{			
			// Returns while training runs. The layers string "30,10,1" gives windowSize 30,
			// outputsize 1 and hiddenLayer {10, 1}, so hiddenLayer includes the output layer count
			// and is passed as the network's layer sizes. A non-numeric entry makes int.Parse
			// throw.
			if(this.ThreadState == true) return;

			/// split string value of layers
			string[] stringLayers = layers.Split(',');

			/// the length of the hiddenLayer is layers length - 1
			this.hiddenLayer = new int[stringLayers.Length - 1];

			/// window size is the first member (form 30,10,1 windowSize is 30)
			windowSize = int.Parse(stringLayers[0]);

			// outputsize is last member of layer (from 30,10,1 outputsize become 1)
			this.outputsize = int.Parse(stringLayers[hiddenLayer.Length]);

			// hidden layer values are the 2nd ~ last elements of layer (from 30,10,1, hiddenLayer is 10,1)
			for(int i=0;i<hiddenLayer.Length;i++)
				hiddenLayer[i] = int.Parse(stringLayers[i+1]);


			// The training loop exits as soon as this is true.
			this.needToStop = false;

			/// copy data
			trainStartValues.Clear();
			// Values from BpStartSize on are copied before the thread starts, so training reads
			// its own list.
			List<double> dataClose = fnd.dataClose;
			for(int c=this.BpStartSize;c<dataClose.Count;c++)
				trainStartValues.Add(dataClose[c]);

			trainThread = new Thread(new ThreadStart(StartTrain));
			trainThread.IsBackground = true;
			trainThread.Start();

		}

		/// <summary>
		/// trainThreads member function, trains and predict and execute series of must-do jobs
		/// </summary>
		private void StartTrain()
		{	
			// Set on the training thread itself, so it becomes true only once the thread runs.
			ThreadState = true;		
			/// the value windowSize indicates input neuron numbers
			/// so that train number will be windowsize 
			/// 
			/// Then the whole number of parts to learn is the data length minus window size, so 
			/// that, 
			int nr = trainStartValues.Count - checkSize - windowSize - outputsize;
			if(nr < 0)
			{
				ThreadState = false;
				return;
			}

			/// to normalize data
			double data_min = Tool.FindMin(trainStartValues,0,trainStartValues.Count-1);
			double data_max = Tool.FindMax(trainStartValues,0,trainStartValues.Count-1);
			
			// Maps prices into [-0.85, 0.85], which is inside the (-1, 1) output range of the
			// bipolar sigmoid. With min 100 and max 200, ratio is 0.017, so 150 becomes
			// 50*0.017-0.85 = 0 and 200 becomes 0.85. Every (v-dummy)*ratio-0.85 below uses this
			// mapping, and every (o+0.85)/ratio+dummy reverses it.
			double ratio = 1.7/(data_max-data_min);
			double dummy = data_min;

			double[][] mInputs = new double[nr][];
			double[][] mOutputs = new double[nr][];

			/// copy data to mInputs(input data) and mOutputs(output data)
			/// iii -> window index (0 -> window-1)
			for(int i=0;i<nr;i++)
			{
				/// ii is starting point of each window, and ii+windowSize is the end
				mInputs[i] = new double[windowSize];

				/// output size is usually 1, so ii+windowsize should be the calculated value. 
				/// we will put it on the thing
				mOutputs[i] = new double[outputsize];

				/// copy data to inputs / outputs
				for(int iii=0;iii<windowSize;iii++)
				{
					mInputs[i][iii] = (trainStartValues[i+iii]-dummy)*ratio-0.85;
				}
				for(int iii=0;iii<outputsize;iii++)
				{
					mOutputs[i][iii] = (trainStartValues[i+windowSize+iii]-dummy)*ratio-0.85;
				}
			}

			/// window size is our input node
			ActivationNetwork network = new ActivationNetwork(new BipolarSigmoidFunction(this.sigmoidAlphaValue), windowSize, hiddenLayer);

			/// and our trainner is backpropagation algorithm
			BackPropagationLearning teacher = new BackPropagationLearning(network);

			teacher.LearningRate = this.learningRate;
			teacher.Momentum = this.momentum;
			teacher.IsRandomTrain = this.IsRandomTrain;
			
			// begin supervised learning
			int p = 1;

			int count = this.trainStartValues.Count-this.windowSize+this.predictionSize;
			
			/// alloccate memory for results
			datamoumin = new double[this.trainStartValues.Count-this.windowSize+this.predictionSize,2];

			double[] compute1 = new double[windowSize];

			/// reset all date to output size 0
			for ( int moumin = 0; moumin < this.trainStartValues.Count-this.windowSize+this.predictionSize; moumin++ )
			{
				datamoumin[moumin,0] = moumin + windowSize;
			}

			/// training process starts
			while ( !needToStop )
			{
				double error = teacher.RunEpoch(mInputs, mOutputs) / nr;
				// calculate difference
				double difference = 0;
				double differencePredict = 0;

				// beggining of training loop
				for(int i = 0; i < this.trainStartValues.Count-windowSize; i ++ )
				{
					// copy the window size of training set
					for( int iii = 0; iii < windowSize; iii ++ )
						compute1[iii] = (trainStartValues[i+iii]-dummy) * ratio - 0.85;

					/// This is for recursive training. 
					/// if recursive option is enabled, then predicted value can be included
					/// in prediction function pattern
					if(this.IsRecursivePridction == true)
					{
						// Init
						if( i > trainStartValues.Count - windowSize - checkSize )
						{
							int start = trainStartValues.Count - checkSize;
							int diff = i + windowSize - start;
							if( diff < windowSize )
							{
								for( int iii = 0; iii < diff; iii ++ )
								{
									compute1[windowSize-diff+iii] = (datamoumin[start-windowSize+iii,1]-dummy)*ratio-0.85;
								}
							}
							else
							{
								for( int iii = 0; iii < windowSize; iii ++ )
								{
									compute1[iii] = (datamoumin[i-windowSize+iii,1]-dummy)*ratio-0.85;
								}
							}
						}

					}


					// Output mapped back to price units.
					datamoumin[i,1] = (((Network)network).Compute(compute1)[0] + 0.85) / ratio + dummy;


					if( i < trainStartValues.Count - windowSize - checkSize  )
						difference += Math.Abs( datamoumin[i,1] - trainStartValues[windowSize+i] );
						
					else 
						differencePredict += Math.Abs( datamoumin[i,1] - trainStartValues[windowSize+i] );
				}
				// Recomputes row Count-checkSize-windowSize from the windowSize real closes that
				// end just before the held-back range. Only outputsize rows, capped at checkSize,
				// are written.
				for ( int i = 0; i < windowSize; i ++ )
				{
					compute1[i] = (trainStartValues[trainStartValues.Count-checkSize-windowSize+i] - dummy) * ratio - 0.85;
				}
				
				double[] checkOutput = ((Network)network).Compute(compute1);
				for( int i = 0; i < outputsize && i < checkSize; i ++ )
					datamoumin[trainStartValues.Count-checkSize-windowSize + i,1] = (checkOutput[i] + 0.85) / ratio + dummy;

				// p is incremented after each epoch and the loop breaks when p exceeds iterations,
				// so iterations = 3000 runs exactly 3000 epochs. With iterations = 0 the loop runs
				// until needToStop is set.
				p=p+1;
				if(iterations != 0)
				{
					if ( p > iterations )
						break;
				}
				// Every 20th epoch the results are pushed to the UI thread. Invoke blocks this
				// thread until the delegate returns, and the update is skipped while a draw is in
				// progress.
				if( p%20 == 0 )
				{
					/// Stock chart drawing function dealing with event revoked from secondary thread
					EventHandler backgroundWorker_TrainComplete = delegate(object sender, EventArgs e)
					{
						/// copy results to dataBp
						this.dataBp.Clear();

						/// first copy real data
						for (int c = 0; c < this.windowSize; c++)
						{
							// Same dataBp layout as in TrainCompleteDrawWYSIWYG.
							this.dataBp.Add(trainStartValues[c]);
						}
						/// copy predicted value next to it
						for (int moumin = 0; moumin < trainStartValues.Count - windowSize; moumin++)
						{
							this.dataBp.Add(this.datamoumin[moumin, 1]);
						}

						/// Handle event from training
						/// so inform the event has arrived to the windowObject.
						if (OnTraining != null)
						{
							/// This contains current training progress.
							MyTrainingEventArgs trainArg = new MyTrainingEventArgs(p, difference, differencePredict);
							// Reports the epoch count and the summed absolute errors of the
							// trained and held-back ranges.
							OnTraining(this, trainArg);
							Application.DoEvents();
						}
						this.Draw();
					};
					/// THIS LINE catch all exceptions
					try{
						if(this.IsDrawing == false)
							this.Invoke(backgroundWorker_TrainComplete);
					}
					catch(Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}

			this.dataPredict.Clear();
			// Forecasts predictionSize values past the data. Each step reads windowSize rows of
			// column 1 and writes row Count-windowSize+i, which later steps read back. With Count
			// 100 and windowSize 10, step 0 reads rows 80..89 and writes row 90, and step 2 reads
			// rows 82..91.
			for(int i=0;i<this.predictionSize;i++)
			{
				for(int l=0;l<windowSize;l++)
				{
					compute1[l] = ( this.datamoumin[trainStartValues.Count-windowSize-windowSize+i+l,1] - dummy ) * ratio - 0.85;
				}
				double t = ( ( (Network) network ).Compute(compute1)[0] + 0.85 ) / ratio + dummy;
				this.datamoumin[trainStartValues.Count-windowSize+i,1] = t;
				this.dataPredict.Add(t);
			}

			// Row Count-windowSize is then rewritten from the last windowSize real closes.
			// dataPredict keeps the value from the loop above.
			for ( int i = 0; i < windowSize; i ++ )
				compute1[i] = ( trainStartValues[trainStartValues.Count-windowSize+i] - dummy ) * ratio - 0.85;
			double[] output = ( ( Network ) network ).Compute(compute1);
			for ( int i = 0; i < outputsize && i < predictionSize; i ++ )
				datamoumin[trainStartValues.Count-windowSize + i,1] = (output[i] + 0.85) / ratio + dummy;

			/// call trainComplete event listener
			try
			{
				this.Invoke(new EventHandler(TrainCompleteDrawWYSIWYG));
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}

			// Cleared only after the final Invoke returns, so Train ignores calls until the
			// completion handler has run.
			this.ThreadState = false;
		}

		/// <summary>
		/// copies the final results to dataBp, redraws and informs that training has finished
		/// </summary>
		private void TrainCompleteDrawWYSIWYG(object sender, EventArgs e)
		{
			/// copy results to dataBp
			this.dataBp.Clear();

			/// first copy real data
			for (int c = 0; c < this.windowSize; c++)
			{
				// dataBp holds the first windowSize real values, then column 1 rows
				// 0..Count-windowSize-1. It has one entry per trainStartValues entry, and index k
				// matches dataClose index BpStartSize+k. Forecast rows are not copied.
				this.dataBp.Add(trainStartValues[c]);
			}
			/// copy predicted value next to it
			for (int moumin = 0; moumin < trainStartValues.Count - windowSize; moumin++)
			{
				this.dataBp.Add(this.datamoumin[moumin, 1]);
			}

			this.Draw();

			if (OnTrainFinished != null)
			{
				OnTrainFinished(this, new EventArgs());
			}
		}

		#endregion
	}
}
