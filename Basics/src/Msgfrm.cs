/*
 * Shows a short modal message at the position where the previous message was left. The static show
 * method places a new form using the shared sposTop and sposLeft fields, and it blocks until the
 * timer or a double-click closes the form. FormClosing then stores the form's position in those
 * fields for the next message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Basics
{
	/// <summary>
	/// Msgfrm 的摘要描述。
	/// </summary>
	public class Msgfrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so every message window shares the last closing position; the form's manual
        /// start position lets these values take effect.
        /// </summary>
        public static int sposTop = 0;
        public static int sposLeft = 0; 

        private Timer timer1;
        private Label label1;
        private PictureBox pictureBox1;        

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows 窗體設計器產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Msgfrm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微軟正黑體", 12F);
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(74, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Test msg";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(9, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(59, 62);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // Msgfrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 109);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Msgfrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Message";
            this.DoubleClick += new System.EventHandler(this.Msgfrm_DoubleClick);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Msgfrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		public Msgfrm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 设置在上层显示的消息，记录位置
		/// </summary>
		/// <param name="txt">要显示的消息</param>
		public static void show(string txt)
		{
            
			Msgfrm f=new Msgfrm();
            f.Top = sposTop;
            f.Left = sposLeft;
            f.label1.Text = txt;
            f.ShowDialog();
            // A form shown with ShowDialog is hidden rather than disposed when closed, so it is
            // disposed here after it returns.
            f.Dispose();
		}

        private void Msgfrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            sposLeft = this.Left;
            sposTop = this.Top;
        }


        /// <summary>
        /// The timer is enabled at construction with a 1500 ms interval, so each message closes
        /// itself after about 1.5 seconds.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Close();
        }

        private void Msgfrm_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }

	}
}
