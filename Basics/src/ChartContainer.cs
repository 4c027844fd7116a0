/*
 * Hosts one master chart and a stack of slave charts above a shared horizontal scroll bar, and
 * keeps their scrolling, mouse movement and clicks in step. AddSlave cross-subscribes a slave's
 * events with the master and with every earlier slave, and the delete methods remove those
 * subscriptions before disposing the slave. The master reports loaded data through
 * OnScrollFinished, which sizes the scroll bar and redraws the slaves. User scrolling goes through
 * Control_Scroll, which records Start and End and redraws every chart. Indicator settings are
 * written and read as slave count, slave indicators, master count, master indicators, so both
 * methods must keep that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Basics
{
	public class ChartContainer:  UserControl
	{
		/// <summary>
		/// The constructor sets this to 2, which selects the value 5 in ScaleDiction.
		/// </summary>
		public int ScaleIndex;
		private HScrollBar scrollBar;
		/// <summary>
		/// Filled once in the constructor by parsing a comma-separated string of integers.
		/// </summary>
		public List<int> ScaleDiction = new List<int>();
		/// <summary>
		/// Start and End hold the range last applied by Control_Scroll: a scroll value of 100 with
		/// LargeChange 50 gives Start 100 and End 150.
		/// </summary>
		public int Start = 0;
		public int End = 0;
		/// <summary>
		/// AddSlave binds a new slave to every earlier entry, so a newly added slave is the last
		/// entry.
		/// </summary>
		public List<SlaveChart> slaves = new List<SlaveChart>();
		public MasterChart master = null;
		private IContainer components = null;
		
		public ChartContainer()
		{
			InitializeComponent();
			string l ="1,2,5,10,20,30,60,90,120,180,360,720,1440,2880,5760,8640,17280,25920,51840,103680,311040,622080,1244160,1866240,3732480,5598720,11197440,33592320";

			foreach(string a in l.Split(','))
			{
				ScaleDiction.Add(int.Parse(a));
			}
			
			ScaleIndex =2;
			
			// The master is created after InitializeComponent, because its handlers here write to
			// scrollBar.
			master = new MasterChart(this);
			master.OnReadDataFinished += this.OnScrollFinished;
			master.OnScrolled +=this.OnOtherScrolled ;//更新滚动条
		}		
		/// <summary>
		/// Each count is written as a label, an '=' and a number, which ReadIndicators splits on
		/// '=' to read back.
		/// </summary>
		public void SaveIndicators(StreamWriter fs)
		{
            fs.WriteLine("slaves count    =" + slaves.Count.ToString());
			for (int i = 0; i < slaves.Count; i++)
			{
				slaves[i].Indicatorobject.SavePara(fs);
			}
			fs.WriteLine("master count    =" +master.listIndicatorobject.Count.ToString());
            for (int i = 0; i < master.listIndicatorobject.Count; i++)
            {
                master.listIndicatorobject[i].SavePara(fs);
            }


		}
		
		/// <summary>
		/// The text after the first '=' must parse as an int, or int.Parse throws. Each slave
		/// indicator gets its own 80-pixel SlaveChart added through AddSlave, while master
		/// indicators are only appended to the master's list.
		/// </summary>
		public void ReadIndicators(StreamReader fs,Stock stock)
        {

            int n =int.Parse(fs.ReadLine().Split('=')[1]);
			for(int a=0;a<n;a++)
			{
				IndicatorObject indi= IndicatorObject.ParseIndicator(fs);
				indi.stock = stock;
				SlaveChart c = new SlaveChart(this,stock);
				c.mapcontainer =this;
				c.Height = 80;
				c.Indicatorobject = indi;
				AddSlave(c);
			}
			n =int.Parse(fs.ReadLine().Split('=')[1]);
	        for(int a=0;a<n;a++)
			{
				IndicatorObject indi= IndicatorObject.ParseIndicator(fs);
				indi.stock = stock;
		        master.listIndicatorobject.Add(indi);
			}
		}
		
		public void Draw(){
			master.Draw();
			for (int i = 0; i < slaves.Count; i++)
			{
				slaves[i].Draw();
			}
		}
		
		
		/// <summary>
		/// Only slaves not already in Controls are added, each docked at the bottom with a 5-pixel
		/// Splitter kept in Tag so deletion can find it; the scroll bar is then sent to the back
		/// after them.
		/// </summary>
		public void CreatUIFrame() //更新SlaveChart的布局和Splitter的布局
		{
			for (int i = 0; i < slaves.Count; i++)
			{
				if(!this.Controls.Contains(slaves[i]))//如果这个容器不含有这个SlaveChart就添加一个
				{
					Splitter s = new Splitter();
					s.Height = 5;
					s.BackColor =Color.DarkGray;
					s.Dock = DockStyle.Bottom;
					this.Controls.Add(s);
					slaves[i].Tag = s;
					slaves[i].Dock = DockStyle.Bottom;
					this.Controls.Add(slaves[i]);
					s.SendToBack();
					slaves[i].SendToBack();
				}
			}
			scrollBar.SendToBack(); //放最后一层
		}
		
		/// <summary>
		/// A slave already in the list is not added again, but the event bindings below run on
		/// every call.
		/// </summary>
		public void AddSlave(SlaveChart s)
		{
			if(!slaves.Contains(s))
				slaves.Add(s);
			CreatUIFrame();
			master.OnScrolled+=s.OnOtherChartScrolled; //主图变化时，绑定从图变化函数
			s.OnScrolled +=master.OnOtherChartScrolled; //从图变化时，绑定主图变化函数
			
			master.OnMouseMoving+= s.OnOtherChartMouseMoving; 
			s.OnMouseMoving+=master.OnOtherChartMouseMoving; 
			
			master.OnMouseClick+=s.OnOtherChartMouseClick; //十字图类型变化
			s.OnMouseClick+= master.OnOtherChartMouseClick; 
			
			s.OnScrolled+=this.OnOtherScrolled; //从旧绑主图变化
			
			// The loop stops at Count-1 so a newly added slave, which is last, is not bound to
			// itself.
			for(int i = 0;i<slaves.Count-1;i++) 
			{
			slaves[i].OnScrolled+=s.OnOtherChartScrolled; //其他图 //从图变化时，绑定当前图变化函数
			s.OnScrolled +=slaves[i].OnOtherChartScrolled; //其他目 //当前图变化时，锁定从图
			
			slaves[i].OnMouseMoving+=s.OnOtherChartMouseMoving;
			s.OnMouseMoving+=slaves[i].OnOtherChartMouseMoving;
			
			slaves[i].OnMouseClick+=s.OnOtherChartMouseClick;  //从图点击 类型变化
			s.OnMouseClick+=slaves[i].OnOtherChartMouseClick;
			}	
		}
		public void DeleteAllSlaves()
		{

			// Runs from the end because DeleteSlave2 removes entries from slaves as it goes.
			for (int i = slaves.Count - 1; i >= 0; i--)
			{
				DeleteSlave2(slaves[i]);
			}
		}
		private void Frm_Load(object a, EventArgs b) //Load的时候重新排列子对象
		{
			// The master is added to Controls once, on the first Load, filling the remaining
			// space.
			if(!this.Controls.Contains(master))
			{
				master.Dock = DockStyle.Fill;
				this.Controls.Add(master);
				master.mapcontainer = this;
				master.SendToBack();
			}
			
			scrollBar.SendToBack(); //放最后一层
		}
		/// <summary>
		/// Removes the control and its splitter only when s is in the list, then unbinds its events
		/// and disposes it.
		/// </summary>
		public void DeleteSlave(SlaveChart s)
		{
			if(slaves.Contains(s))
			{
				slaves.Remove(s);
				
				this.Controls.Remove(s);
				this.Controls.Remove((Splitter)s.Tag);
			}
		
			CreatUIFrame();
			
			master.OnScrolled-=s.OnOtherChartScrolled; //主图变化时，解除从图变化函数
			s.OnScrolled -=master.OnOtherChartScrolled; //从图变化时，解除主图变化函数
			s.OnScrolled -=this.OnOtherScrolled ; //从旧绑主图变化
			master.OnMouseClick-=s.OnOtherChartMouseClick;
			s.OnMouseClick-=master.OnOtherChartMouseClick;
			for(int i = 0;i<slaves.Count;i++)
			{
				slaves[i].OnMouseClick-=s.OnOtherChartMouseClick;
				s.OnMouseClick-=slaves[i].OnOtherChartMouseClick;
			}
			
			master.OnMouseMoving-= s.OnOtherChartMouseMoving; 
			for(int i = 0;i<slaves.Count;i++) 
			{
				if(slaves[i]!=s)
				{
					slaves[i].OnScrolled-=s.OnOtherChartScrolled; //其他目 从图变化时，解除当前图变化函数
					s.OnScrolled -=slaves[i].OnOtherChartScrolled; //当前图变化时，锁定从图
					
					slaves[i].OnMouseMoving-=s.OnOtherChartMouseMoving;
					s.OnMouseMoving-=slaves[i].OnOtherChartMouseMoving;
				}
				
				
			}	
			s.Dispose();
		}
		/// <summary>
		/// Removes s with no membership check, and unbinds click handlers between slaves in the
		/// same loop as scroll and mouse-move.
		/// </summary>
		public void DeleteSlave2(SlaveChart s)
		{
			slaves.Remove(s);
		
			this.Controls.Remove(s);
			this.Controls.Remove((Splitter)s.Tag);

			master.OnScrolled-=s.OnOtherChartScrolled; //主图变化时，解除从图变化函数
			s.OnScrolled -=master.OnOtherChartScrolled; //从图变化时，解除主图变化函数
			s.OnScrolled -=OnOtherScrolled ; //从旧绑主图变化
			master.OnMouseClick-=s.OnOtherChartMouseClick;
			s.OnMouseClick-=master.OnOtherChartMouseClick;
			
			master.OnMouseMoving-= s.OnOtherChartMouseMoving; 
			for(int i = 0;i<slaves.Count;i++) 
			{
				if(slaves[i]!=s)
				{
					slaves[i].OnScrolled-=s.OnOtherChartScrolled; //其他目 从图变化时，解除当前图变化函数
					s.OnScrolled -=slaves[i].OnOtherChartScrolled; //当前图变化时，锁定从图
					
					slaves[i].OnMouseMoving-=s.OnOtherChartMouseMoving;
					s.OnMouseMoving-=slaves[i].OnOtherChartMouseMoving;
					slaves[i].OnMouseClick-=s.OnOtherChartMouseClick;
					s.OnMouseClick-=slaves[i].OnOtherChartMouseClick;
				}
			}	
			s.Dispose();
		}
		
		
		private void OnScrollFinished(object a , MyScrollEventArgs b)
		{
			// A full reset sets the range 0..end with LargeChange end minus start, floored at 1
			// (start 40, end 40 gives 1), and recalculates every slave's indicator before
			// redrawing.
			if (b.isRedoEverything)
			{
			    scrollBar.Minimum = 0;
				scrollBar.Maximum= b.end;
				scrollBar.Value =  b.start;
				scrollBar.LargeChange = Math.Max(1,b.end - b.start);
				
				for (int i = 0; i < slaves.Count; i++)
				{
					
					slaves[i].Indicatorobject.CalculateALL();
					slaves[i].ForceRedrawOnce = true;
					slaves[i].Draw();
				}
				
			}else
			{
				scrollBar.Value = b.start;
				
				for (int i = 0; i < slaves.Count; i++)
				{
					slaves[i].ForceRedrawOnce = true;
					slaves[i].Draw();
				}
			}
		}
		
		private void OnOtherScrolled(object a , MyScrollEventArgs b) //来自临图的消息
		{
			// A start of -1 or an end of 0 leaves the scroll bar unchanged.
			if (b.start!=-1&&b.end!=0)
			{
				scrollBar.Value = b.start;
				scrollBar.LargeChange = b.end-b.start;
			}
		}
		private void Control_Scroll( object a , ScrollEventArgs b )
		{
			// Also returns when the range is unchanged; otherwise it draws the slaves first, then
			// the master.
			if (master.fnd.dataClose.Count ==0)
				return ; //没有数据就不必响应了.
			if(!(Start !=scrollBar.Value || End != scrollBar.Value+scrollBar.LargeChange))
			{
				return ;
			}
			Start = scrollBar.Value;
			End =  scrollBar.Value+scrollBar.LargeChange;
			for (int i = 0; i < slaves.Count; i++)
			{
				slaves[i].Draw();
			}
			master.Draw();
		}
		private void Frm_Size(object a , EventArgs b)
		{
		}
		
		/// <summary>
		/// These three handlers mark every key event on the scroll bar as handled.
		/// </summary>
		private void Control_KeyUp( object a , KeyEventArgs b )
		{
			b.Handled = true;
		}
		private void Control_KeyPress( object a , KeyPressEventArgs b )
		{
			b.Handled = true;
		}
		private void Control_KeyDown( object a , KeyEventArgs b )
		{
			b.Handled = true;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.scrollBar = new HScrollBar();
			this.SuspendLayout();
			// 
			// scrollBar
			// 
			this.scrollBar.Dock = DockStyle.Bottom;
			this.scrollBar.LargeChange = 50;
			this.scrollBar.Location = new Point(0, 134);
			this.scrollBar.Name = "scrollBar";
			this.scrollBar.Size = new Size(421, 16);
			this.scrollBar.TabIndex = 38;
			this.scrollBar.Scroll += new ScrollEventHandler(this.Control_Scroll);
			this.scrollBar.KeyUp += new KeyEventHandler(this.Control_KeyUp);
			this.scrollBar.KeyPress += new KeyPressEventHandler(this.Control_KeyPress);
			this.scrollBar.KeyDown += new KeyEventHandler(this.Control_KeyDown);
			// 
			// ChartContainer
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.scrollBar);
			this.Name = "ChartContainer";
			this.Size = new Size(421, 150);
			this.Load += new EventHandler(this.Frm_Load);
			this.Move += new EventHandler(this.Frm_Size);
			this.ResumeLayout(false);
		}
	}
}
