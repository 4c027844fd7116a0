using System;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
    partial class MasterChart
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public frmDetails frmDetail = new frmDetails();
        #region 域
        public event ScrolledEventhandler OnScrolled; //当Scrolled触发的时候调用的函数
        public event ScrolledEventhandler OnReadDataFinished; //当文件完全读完时触发
        public event MouseMovingEventhandler OnMouseMoving; //当示数线移动时触发
        public event MouseClickEventhandler OnMouseClick; //当鼠标按下时触发
        public event System.EventHandler OnStatusChanged; //某个属性发生变化的时候触发
        public ChartContainer mapcontainer = null;
        public Rectangle Map;
        public Convertor converter = new Convertor();
        public Stock fnd = new Stock();
        public System.Collections.Generic.List<IndicatorObject> listIndicatorobject = new System.Collections.Generic.List<IndicatorObject>();
        public int ReferenceN = -1; //参考点的坐标，这个可以是离点击点最近的一点
        public double ReferenceValue = -1;  //参考点的值，这不一定是合理数据，只是为了方便计算
        public int xLabelHeight = 17; //X轴的高度
        public int YlabelPixel = 30; //Y轴右侧的刻度区域的宽度
        public double min;
        public double max;
        public bool ForceRedrawOnce = false; //在某些特殊场合下，即使在状态没变化的情况下也要刷新的变量
        public bool IsDrawing = false; //是否正在绘图

        #region 私有域
        bool flag = false; //是否处于左右滚动状态
        int t0 = 0; //按下鼠标的时刻，单位毫秒
        int t1 = 0; //松开鼠标的时刻，单位毫秒
        int speed = 0; //滚动速度，单位像素每秒
        int maxPan = 0; //滚动的数据个数
        float lastX = 0; //上次绘制的指示线横坐标
        float lastY = 0; //上次绘制的指示线纵坐标
        float x = 0; //鼠标横坐标

        System.Drawing.Bitmap mapImage = null; //用于显示结果
        System.Drawing.Bitmap bufferBmp = null;
        System.Drawing.Point old;
        System.Drawing.Point n;
        System.Drawing.Point tp;
        #endregion
        #endregion

        #region 构造函数
        public MasterChart(ChartContainer _mapcontainer)
        {
            InitializeComponent();
            mapcontainer = _mapcontainer;
        }

        private void MasterChart_Load(object sender, EventArgs e)
        {
            Draw();
        }
        #endregion

        #region 重载事件处理函数
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (mapImage != null)
            {
                e.Graphics.DrawImage(mapImage, 0, 0);
            }
        }
        #endregion

        #region 主要函数
        public void Draw()
        {
            if (this.Width == 0 || this.Height == 0) return;
            if (IsDrawing) return;
            DrawThread();
        }

        public void DrawThread()
        {
            if (IsDrawing) return; //不支持并发调用

            #region 计时器1
            int timeBegin = Environment.TickCount;
            #endregion

            IsDrawing = true;
            if (mapImage != null)
            {
                if (mapImage.Width != this.Width || mapImage.Height != this.Height)
                {
                    ForceRedrawOnce = true;
                    mapImage = new System.Drawing.Bitmap(this.Width, this.Height);
                    bufferBmp = new System.Drawing.Bitmap(this.Width, this.Height);
                    fnd.bufferBmp0 = new System.Drawing.Bitmap(this.Width, this.Height);
                }
            }
            else
            {
                mapImage = new System.Drawing.Bitmap(this.Width, this.Height);
                bufferBmp = new System.Drawing.Bitmap(this.Width, this.Height);
                fnd.bufferBmp0 = new System.Drawing.Bitmap(this.Width, this.Height);
            }
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(mapImage);
            g.Clear(Stock.color1);

            if (fnd.dataClose.Count == 0)
            {
                System.Drawing.Brush bs = new System.Drawing.SolidBrush(Stock.color2);
                System.Drawing.Font f = new System.Drawing.Font("", 30, System.Drawing.FontStyle.Regular);
                string s = "没有数据";
                float py = this.Height / 2 - (g.MeasureString(s, f)).Height / 2;
                g.DrawString(s, f, bs, this.Width / 2 - (g.MeasureString(s, f)).Width / 2, py);
                System.Drawing.Pen p0 = new System.Drawing.Pen(Stock.color1);
                float hw = g.MeasureString(s, f).Height;
                for (int i1 = 0; i1 < hw; i1 += 2)
                {
                    g.DrawLine(p0, 0, py + i1, this.Width, py + i1);
                }
            }

            if (fnd.dataClose.Count != 0)
            {
                Map = new System.Drawing.Rectangle(0, 20, this.Width - 50, this.Height - 30);
                if (fnd.dataHigh.Count != 0)
                {
                    max = Tool.FindMax(fnd.dataHigh, mapcontainer.Start, mapcontainer.End);
                    min = Tool.FindMin(fnd.dataLow, mapcontainer.Start, mapcontainer.End);
                }
                else
                {
                    max = Tool.FindMax(fnd.dataClose, mapcontainer.Start, mapcontainer.End);
                    min = Tool.FindMin(fnd.dataClose, mapcontainer.Start, mapcontainer.End);
                }
                converter.Init(Stock.Coordination, max, min, Map.Bottom - xLabelHeight, Map.Top);
                fnd.DrawData(converter, g, mapcontainer.Start, mapcontainer.End, Map, x, ForceRedrawOnce, xLabelHeight, YlabelPixel, this.Font, fnd.IsDrawMouseValue, ReferenceN, ReferenceValue);
                if (Stock.IsDrawPOI)
                {
                    for (int idi = 0; idi < listIndicatorobject.Count; idi++)
                    {
                        listIndicatorobject[idi].Draw(converter, g, mapcontainer.Start, mapcontainer.End, Map, x, ForceRedrawOnce, min, max, xLabelHeight, YlabelPixel, this.Font);
                    }
                }
                ForceRedrawOnce = false;
            }

            #region 计时器2
            timeBegin = Environment.TickCount - timeBegin;
            #endregion

            System.Drawing.Graphics g2 = this.CreateGraphics();
            g2.DrawImage(mapImage, 0, 0);
            g.Dispose();
            g2.Dispose();
            IsDrawing = false;
        }
        #endregion

        #region 私有函数
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Focus();
            base.OnMouseDown(e);
            flag = true;
            Cursor.Current = Cursors.SizeAll;
            tp = this.PointToClient(Control.MousePosition);
            n = this.PointToClient(Control.MousePosition);
            t0 = Environment.TickCount;
            mTimer.Enabled = false;

            if (fnd.dataClose.Count > 0)
            {
                int x0 = tp.X;
                float px = x0 - Map.Left;
                ReferenceN = mapcontainer.Start + (int)(px / Map.Width * (mapcontainer.End - mapcontainer.Start) + 0.5);
                ReferenceValue = converter.Pix2Value(tp.Y);
                if (fnd.IsDrawMouseValue)
                {
                    ForceRedrawOnce = true;
                    Draw();
                }
            }

            if (OnMouseClick != null)
            {
                EventArgs e1 = new EventArgs();
                OnMouseClick(this, e1);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            t1 = Environment.TickCount;
            flag = false;
            base.OnMouseUp(e);
            Cursor.Current = Cursors.Default;
            if (fnd.dataClose.Count == 0)
            {
                return;
            }
            old = this.PointToClient(Control.MousePosition);
            int num = old.X - tp.X;                                                                   //x偏移
            double time = Math.Abs(t1 - t0) / 1000d;                  //时间差，单位是秒
            if (time != 0)
            {
                speed = (int)(num / time);
            }                             //算出滚动速度
            double t = (mapcontainer.End - mapcontainer.Start + 1d) / Map.Width;    //一个像素差了几个数据
            int total = (int)Math.Abs(num * t);
            maxPan = total;
            if (Math.Abs(speed) > 800)
            {
                mTimer.Enabled = false;
                mTimer.Enabled = true;    //开启动画
            }
        }

        private void chartmap_MouseMove(object sender, MouseEventArgs e)
        {
            if (flag)
            {
                #region 用户按下鼠标后执行平移
                System.Drawing.Point mouseP = this.PointToClient(Control.MousePosition);
                x = mouseP.X;
                if (fnd.dataClose.Count == 0) return;
                int num = mouseP.X - n.X;                                                                   //x偏移
                double t = (mapcontainer.End - mapcontainer.Start + 1d) / Map.Width;    //一个像素差了几个数据
                int miu = (int)Math.Abs(num * t);          //要偏移人少个
                if (miu >= 1)
                {
                    miu = (int)(miu * Stock.MapPanAcceleration);
                    n = mouseP;
                    if (num > 0)
                    {
                        int num1 = (mapcontainer.End - mapcontainer.Start);
                        mapcontainer.Start = Math.Max(0, mapcontainer.Start - miu);
                        mapcontainer.End = mapcontainer.Start + num1;

                    }
                    else
                    {
                        int num2 = (mapcontainer.End - mapcontainer.Start);
                        mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, mapcontainer.End + miu);
                        mapcontainer.Start = mapcontainer.End - num2;
                    }
                    Draw();
                    if (OnScrolled != null)
                    {
                        MyScrollEventArgs e1 = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                        OnScrolled(this, e1);
                    }
                    if (OnMouseMoving != null && flag == false)
                    {
                        EventArgs e1 = new EventArgs();
                        OnMouseMoving(this, e1);
                    }
                }
                #endregion
            }
            else
            {
                if (fnd.IsDrawMouseValue)
                {
                    if (fnd.dataClose.Count > 0)
                    {
                        #region 绘制指示线
                        System.Drawing.Point mouseP = this.PointToClient(Control.MousePosition);
                        x = mouseP.X;
                        if (x == lastX && lastY == mouseP.Y)
                        {
                            return;
                        }
                        else
                        {
                            float d1 = (float)Math.Abs(x - lastX); //画的两个坐标点之间的距离
                            double d2 = Map.Width / (mapcontainer.End - mapcontainer.Start + 1d);  //每个数据所占的像素宽度
                            double span = d2/2; //半个数据的宽度
                            if (d1 < span && lastY == mouseP.Y)
                            {
                                return;
                            }
                            //以下代码实现局部更新
                            System.Drawing.Graphics gD = this.CreateGraphics();
                            System.Drawing.Rectangle r1 = new Rectangle(Map.Right, (int)(lastY - 15), 50, 41);
                            System.Drawing.Rectangle r2 = new Rectangle((int)(lastX - 32), Map.Bottom, 65, xLabelHeight);
                            gD.DrawImage(mapImage, r1, r1, System.Drawing.GraphicsUnit.Pixel);
                            gD.DrawImage(mapImage, r2, r2, System.Drawing.GraphicsUnit.Pixel);
                            System.Drawing.Rectangle R1 = new Rectangle((int)(lastX - 1), 0, 3, this.Height);
                            System.Drawing.Rectangle R2 = new Rectangle(0, (int)(lastY - 2), this.Width, 5);
                            gD.DrawImage(mapImage, R1, R1, System.Drawing.GraphicsUnit.Pixel);
                            gD.DrawImage(mapImage, R2, R2, System.Drawing.GraphicsUnit.Pixel);
                            DrawFloat(gD, mapcontainer.Start, mapcontainer.End, Map, x, mouseP.Y, min, max, xLabelHeight);
                            gD.Dispose();
                            lastY = mouseP.Y;

                            if (OnMouseMoving != null && flag == false)
                            {
                                EventArgs e1 = new EventArgs();
                                OnMouseMoving(this, e1);
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        void DrawFloat(System.Drawing.Graphics g, int begin, int end, Rectangle rec, float mx, float my, double min, double max, int XLabelHeight)
        {
            end = Math.Min(end, fnd.dataClose.Count - 1);
            if (mx > rec.Left && mx < rec.Left + rec.Width)
            {
                int num = end - begin + 1;
                if (num < 2) return;
                int rw = rec.Width;
                System.Drawing.Pen pc = new Pen(Stock.color2);
                System.Drawing.SolidBrush sb = new System.Drawing.SolidBrush(Stock.color2);
                System.Drawing.SolidBrush sb2 = new System.Drawing.SolidBrush(Stock.color1);
                float xp = mx - rec.Left;
                int aShowN = begin + (int)(xp / rec.Width * (end - begin) + 0.5); //这个是要显示的点的位置
                float ax = rec.Left + (aShowN - begin) * ((float)rw / (float)(num - 1));
                g.DrawLine(pc, rec.Left, my, rec.Left + rec.Width, my);  //水平线
                g.DrawLine(pc, ax, rec.Top, ax, rec.Bottom); //垂直线
                g.FillRectangle(sb, rec.Left + rec.Width + 5, my - 10, 40, 28);
                g.FillRectangle(sb, ax - 10, rec.Bottom, 40, 18);
                double aval = converter.Pix2Value(my);
                g.DrawString(aval.ToString("f2"), this.Font, sb2, rec.Left + rec.Width + 5, my - 7);
                string aChangeRatio = ((aval - ReferenceValue) / ReferenceValue * 100).ToString("f2") + "%";
                g.DrawString(aChangeRatio, this.Font, aval > ReferenceValue ? Brushes.Red : Brushes.DarkGreen, rec.Left + rec.Width + 5, my + 3);
                g.FillRectangle(sb, ax - 30, rec.Bottom, 60, 18);
                g.DrawString(fnd.datalables[aShowN].Substring(4, 4), this.Font, sb2, ax - 30, rec.Bottom);
                g.DrawString((aShowN - ReferenceN).ToString(), this.Font, aShowN > ReferenceN ? Brushes.Red : Brushes.DarkGreen, ax, rec.Bottom);
                lastX = ax;

                //如果详情框可用，更新详情数据
                if (frmDetail.Visible && aShowN > 0 && aShowN < fnd.dataHigh.Count && aShowN < fnd.dataLow.Count)
                    frmDetail.ShowDetails(
                        fnd.Name, 
                        fnd.datalables[aShowN], 
                        aval, 
                        fnd.dataOpen[aShowN], 
                        fnd.dataHigh[aShowN], 
                        fnd.dataLow[aShowN], 
                        fnd.dataClose[aShowN],
                        fnd.dataVolume[aShowN],
                        fnd.dataClose[aShowN-1]);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (fnd.dataClose.Count == 0) return;
            System.Drawing.Point p = this.PointToClient(Control.MousePosition);
            if (p.X < 0 || p.X > this.Width) return;
            if (p.Y < 0 || p.Y > this.Height) return;
            if (e.Delta > 0)
            {
                ZoomIn();
            }
            else
            {
                ZoomOut();
            }
        }

        private void chartmap_DoubleClick(object sender, EventArgs e)
        {
            if (fnd.dataClose.Count == 0)
            {
                System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
                ofd.Filter = "Taltevio strategy file(*.dat)|*.dat|Taltevio Binary file(*.obf)|*.obf|Baostock daily file(*.csv)|*.csv|Sina daily file(*.csv)|*.csv|Sina minute file(*.csv)|*.csv";
                ofd.FilterIndex = Stock.FileFilter;
                if (System.IO.Directory.Exists(Stock.LastFilePath))
                {
                    ofd.InitialDirectory = Stock.LastFilePath;
                }
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    ReadData(ofd.FileName, "", "", false);
                }
            }
            else
            {
                fnd.IsDrawMouseValue = !fnd.IsDrawMouseValue;
                frmDetail.Visible = fnd.IsDrawMouseValue;
                if (OnStatusChanged != null)
                    this.OnStatusChanged(this, new EventArgs());

                ForceRedrawOnce = true;
                Draw();
                if (OnReadDataFinished != null)
                {
                    MyScrollEventArgs e1 = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                    OnReadDataFinished(this, e1);
                }
            }
        }

        public void ReadData(string file, string iD, string name, bool IsZoomAll)
        {
            try
            {
                //读取数据
                this.fnd.ReadFile(file, iD, name);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                OnGetNewData(IsZoomAll);
            }
        }

        public void OnGetNewData(bool IsZoomAll)
        {
            //处理截止位置
            if (fnd.dataClose.Count > 0)
            {
                if (IsZoomAll)
                {
                    mapcontainer.End = fnd.dataClose.Count - 1;
                    mapcontainer.Start = 0;
                }
                else
                {
                    if (mapcontainer.ScaleDiction[mapcontainer.ScaleIndex] > fnd.dataClose.Count)
                    {
                        for (int idi = mapcontainer.ScaleDiction.Count - 1; idi > 0; idi--)
                        {
                            if (mapcontainer.ScaleDiction[idi] <= fnd.dataClose.Count)
                            {
                                mapcontainer.ScaleIndex = idi;
                                break;
                            }
                        }
                    }
                    int temp = Math.Min(fnd.dataClose.Count, mapcontainer.ScaleDiction[mapcontainer.ScaleIndex]);
                    mapcontainer.End = fnd.dataClose.Count - 1;
                    mapcontainer.Start = Math.Max(0, mapcontainer.End - temp);
                }
            }

            for (int idi = 0; idi < listIndicatorobject.Count; idi++)
            {
                listIndicatorobject[idi].CalculateALL();
            }

            ForceRedrawOnce = true;
            Draw();
            if (OnReadDataFinished != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, true);
                OnReadDataFinished(this, e);
            }
        }

        public void ReadData(myStockLib.Stock stock, myStockLib.KType ktype, bool IsZoomAll)
        {
            try
            {
                //读取数据
                this.fnd.ReadDatFile(stock, ktype);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                OnGetNewData(IsZoomAll);
            }
        }

        public void ReadDataWithoutDraw(string file)
        {
            try
            {
                //读取数据
                this.fnd.ReadFile(file, "", "");
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                if (fnd.dataClose.Count > 0)
                {
                    mapcontainer.Start = 0;
                    mapcontainer.End = fnd.dataClose.Count - 1;
                    for (int idi = 0; idi < listIndicatorobject.Count; idi++)
                    {
                        listIndicatorobject[idi].CalculateALL();
                    }
                }
            }
        }

        private void MasterChart_SizeChanged(object sender, EventArgs e)
        {
            Draw(); //改变图片大小时的事件响应函数
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            if (maxPan / 10 == 0)
            {
                mTimer.Enabled = false;
                return;
            }
            if (speed > 0)
            {
                Move2Start(maxPan / 10);   //100毫秒刷新一次，模拟匀速滚动
                if (mapcontainer.Start == 0)
                {
                    mTimer.Enabled = false;
                }
            }
            else
            {
                Move2End(maxPan / 10);
                if (mapcontainer.End == fnd.dataClose.Count - 1)
                {
                    mTimer.Enabled = false;
                }
            }
        }

        public void ZoomIn()
        {
            if (fnd.dataClose.Count == 0) return;
            mapcontainer.ScaleIndex = Math.Max(0, mapcontainer.ScaleIndex - 1);
            int iv = mapcontainer.ScaleDiction[mapcontainer.ScaleIndex];
            mapcontainer.Start = Math.Max(0, mapcontainer.End - iv);
            Draw();
            if (OnScrolled != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnScrolled(this, e);
            }
        }

        public void ZoomOut()
        {
            if (fnd.dataClose.Count == 0) return;
            if (mapcontainer.ScaleDiction[mapcontainer.ScaleIndex] >= fnd.dataClose.Count) return;
            mapcontainer.ScaleIndex = Math.Min(mapcontainer.ScaleDiction.Count - 1, mapcontainer.ScaleIndex + 1);
            int iv = mapcontainer.ScaleDiction[mapcontainer.ScaleIndex];
            mapcontainer.Start = Math.Max(0, mapcontainer.End - iv);
            if (mapcontainer.Start == 0)
            {
                mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, iv);
            }
            Draw();
            if (OnScrolled != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnScrolled(this, e);
            }
        }

        public void ViewMove2Left(double ratio)
        {
            if (!fnd.IsDrawMouseValue)
            {
                int num = mapcontainer.End - mapcontainer.Start;
                int miu = (int)(num * ratio);;       //要偏移人少个
                if (miu == 0 || mapcontainer.Start == 0) return; //缩放比例因子不能设为1
                mapcontainer.Start = Math.Max(0, mapcontainer.Start - miu);
                mapcontainer.End = mapcontainer.Start + num;
                Draw();
                if (OnScrolled != null)
                {
                    MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                    OnScrolled(this, e);
                }
            }
            else
            {
                //计算出鼠标时间线应该刚好正好向左下一格
                int dalta_n = mapcontainer.End - mapcontainer.Start + 1; //目前显示的数据数量
                int width = Map.Width; //主图横向像素数
                int new_n = 0; //时间线新的横坐标位置

                float px = x - Map.Left;
                new_n = mapcontainer.Start + (int)(px / width * (mapcontainer.End - mapcontainer.Start) + 0.5);
                new_n--;
                if (new_n < mapcontainer.Start)
                {
                    //说明不在绘图区，直接移动整个数据显示区域
                    int num = mapcontainer.End - mapcontainer.Start;
                    mapcontainer.Start = Math.Max(0, mapcontainer.Start - 1);
                    mapcontainer.End = mapcontainer.Start + num;
                    Draw();
                    if (OnScrolled != null)
                    {
                        MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                        OnScrolled(this, e);
                    }
                    return;
                }

                new_n = Math.Max(new_n, mapcontainer.Start);
                float changedpx = Map.Left + (new_n - mapcontainer.Start) * ((float)width / (float)(dalta_n - 1));
                //计算鼠标指针的位置
                Point Pmouse = this.PointToClient(Control.MousePosition);
                Cursor.Position = this.PointToScreen(new Point((int)(Math.Min(changedpx, x-1)), Pmouse.Y));
                object obj = new object();
                MouseEventArgs ea = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
                chartmap_MouseMove(obj,ea);
            }
        }

        public void ViewMove2Right(double ratio)
        {
            if (!fnd.IsDrawMouseValue)
            {
                int num = mapcontainer.End - mapcontainer.Start;
                    int miu = (int)(num * ratio);    //要偏移人少个
                if (miu == 0 || mapcontainer.End == fnd.dataClose.Count - 1) return;                          //缩放比例因子不能设为1
                mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, mapcontainer.End + miu);
                mapcontainer.Start = mapcontainer.End - num;
                Draw();
                if (OnScrolled != null)
                {
                    MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                    OnScrolled(this, e);
                }
            }
            else
            {
                //计算出鼠标时间线应该刚好正好向右下一格
                int dalta_n = mapcontainer.End - mapcontainer.Start + 1; //目前显示的数据数量
                int width = Map.Width; //主图横向像素数
                int new_n = 0; //时间线新的横坐标位置

                float px = x - Map.Left;
                new_n = mapcontainer.Start + (int)(px / width * (mapcontainer.End - mapcontainer.Start) + 0.5);
                new_n++;
                if (new_n > mapcontainer.End)
                {
                    //说明不在绘图区，直接移动整个数据显示区域
                    int num = mapcontainer.End - mapcontainer.Start;
                    mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, mapcontainer.End + 1);
                    mapcontainer.Start = mapcontainer.End - num;
                    Draw();
                    if (OnScrolled != null)
                    {
                        MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                        OnScrolled(this, e);
                    }
                    return;
                }

                new_n = Math.Max(new_n, mapcontainer.Start);
                float changedpx = Map.Left + (new_n - mapcontainer.Start) * ((float)width / (float)(dalta_n - 1));
                //计算鼠标指针的位置
                Point Pmouse = this.PointToClient(Control.MousePosition);
                Cursor.Position = this.PointToScreen(new Point((int)(Math.Max(changedpx, x+1)), Pmouse.Y));
                object obj = new object();
                MouseEventArgs ea = new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0);
                chartmap_MouseMove(obj,ea);
            }
        }

        public void ViewAll()
        {
            if (fnd.dataClose.Count == 0) return;
            mapcontainer.End = fnd.dataClose.Count - 1;
            mapcontainer.Start = 0;
            ForceRedrawOnce = true;
            Draw();
            if (OnReadDataFinished != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, true);
                OnReadDataFinished(this, e);
            }
            if (OnScrolled != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnScrolled(this, e);
            }
        }

        public void Move2Start(int shift)
        {
            int num = mapcontainer.End - mapcontainer.Start;
            mapcontainer.Start = Math.Max(0, mapcontainer.Start - shift);
            mapcontainer.End = mapcontainer.Start + num;
            Draw();
            if (OnScrolled != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnScrolled(this, e);
            }
        }

        public void Move2End(int shift)
        {
            int num = mapcontainer.End - mapcontainer.Start;   
            mapcontainer.End = Math.Min(fnd.dataClose.Count - 1, mapcontainer.End + shift);
            mapcontainer.Start = mapcontainer.End - num;
            Draw();
            if (OnScrolled != null)
            {
                MyScrollEventArgs e = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnScrolled(this, e);
            }
        }

        public void Play(int speed)
        {
            if (fnd.dataClose.Count == 0) return;
            this.speed = speed;
            maxPan = Math.Abs(speed);
            mTimer.Enabled = false;
            mTimer.Enabled = true;    //开启动画
        }
        #endregion

        #region 响应函数
        public void OnOtherChartScrolled(object sender, MyScrollEventArgs e)
        {
            mTimer.Enabled = false;
            mapcontainer.Start = e.start;
            mapcontainer.End = e.end;
            Draw();
        }

        public void OnOtherChartMouseMoving(object sender, EventArgs e)
        {
            //处理只画指示线，不画图
            if (fnd.IsDrawMouseValue)
            {
                if (fnd.dataClose.Count > 0)
                {
                    #region 绘制指示线
                    System.Drawing.Point mouseP = this.PointToClient(Control.MousePosition);
                    x = mouseP.X;
                    if (x == lastX)
                    {
                        return;
                    }
                    float d1 = (float)Math.Abs(x - lastX);
                    double d2 = Map.Width / (mapcontainer.End - mapcontainer.Start + 1d);
                    if (d1 < d2 / 2)
                    {
                        return;
                    }
                    //以下代码实现局部更新
                    System.Drawing.Graphics gD = this.CreateGraphics();
                    System.Drawing.Rectangle r1 = new Rectangle(Map.Right, (int)(lastY - 15), 50, 30);
                    System.Drawing.Rectangle r2 = new Rectangle((int)(lastX - 32), Map.Bottom, 65, xLabelHeight);
                    gD.DrawImage(mapImage, r1, r1, System.Drawing.GraphicsUnit.Pixel);
                    gD.DrawImage(mapImage, r2, r2, System.Drawing.GraphicsUnit.Pixel);
                    System.Drawing.Rectangle R1 = new Rectangle((int)(lastX - 1), 0, 3, this.Height);
                    System.Drawing.Rectangle R2 = new Rectangle(0, (int)(lastY - 1), this.Width, 3);
                    gD.DrawImage(mapImage, R1, R1, System.Drawing.GraphicsUnit.Pixel);
                    gD.DrawImage(mapImage, R2, R2, System.Drawing.GraphicsUnit.Pixel);
                    DrawFloat(gD, mapcontainer.Start, mapcontainer.End, Map, x, mouseP.Y, min, max, xLabelHeight);
                    gD.Dispose();
                    #endregion
                }
            }
        }

        public void OnOtherChartMouseClick(object sender, EventArgs e)
        {
            mTimer.Enabled = false;
        }
        #endregion

        private void tsmSave_Click(object sender, EventArgs e)
        { 
            System.Windows.Forms.SaveFileDialog od = new System.Windows.Forms.SaveFileDialog();
            od.Filter = "(*.png)|*.png";
            od.RestoreDirectory = true;
            od.FilterIndex = 1;
            od.FileName = "图片";
            od.Title = "";
            if (od.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (mapImage != null)
                {
                    mapImage.Save(od.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        private void tsmClearAllIndicator_Click(object sender, EventArgs e)
        {
            listIndicatorobject.Clear();
            fnd.dataPOI = new System.Collections.Generic.List<int>();
            ForceRedrawOnce = true;
            Draw();
        }

        private void tmsOpenNewFile_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "Taltevio strategy file(*.dat)|*.dat|Taltevio Binary file(*.obf)|*.obf|Baostock daily file(*.csv)|*.csv|Sina daily file(*.csv)|*.csv|Sina minute file(*.csv)|*.csv";
            ofd.FilterIndex = Stock.FileFilter;
            if (System.IO.Directory.Exists(Stock.LastFilePath))
            {
                ofd.InitialDirectory = Stock.LastFilePath;
            }
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ReadData(ofd.FileName, "", "", false);
            }
        }

        public void btParameter_Click(object sender, EventArgs e)
        {
            frmStockDialog frm = new frmStockDialog();
            frm.stock = fnd;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (fnd.IsParaChanged == true)
                {
                    ForceRedrawOnce = true;
                    Draw();
                    if (OnReadDataFinished != null)
                    {
                        MyScrollEventArgs e1 = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                        OnReadDataFinished(this, e1);
                    }
                }
            }
        }

        private void tsmDrawInformation_Click(object sender, EventArgs e)
        {
            fnd.IsDrawMouseValue = tsmDrawInformation.Checked;
            frmDetail.Visible = fnd.IsDrawMouseValue;
            if (OnStatusChanged != null)
                this.OnStatusChanged(this, new EventArgs());

            ForceRedrawOnce = true;
            Draw();
            if (OnReadDataFinished != null)
            {
                MyScrollEventArgs e1 = new MyScrollEventArgs(mapcontainer.Start, mapcontainer.End, false);
                OnReadDataFinished(this, e1);
            }
        }

        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tsmDrawInformation.Checked = fnd.IsDrawMouseValue;
            tsmDrawIndicator.Checked = Stock.IsDrawPOI;
        }

        private void tsmDrawIndicator_Click(object sender, EventArgs e)
        {
            Stock.IsDrawPOI = !tsmDrawIndicator.Checked;
            if (OnStatusChanged != null)
                this.OnStatusChanged(this, new EventArgs());
            ForceRedrawOnce = true;
            Draw();
        }

        public void SetDrawPOI(bool isdrawpoi)
        {
            Stock.IsDrawPOI = isdrawpoi;
            if (OnStatusChanged != null)
                this.OnStatusChanged(this, new EventArgs());
        }
    }
}
