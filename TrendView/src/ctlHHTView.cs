/*
 * Splits the loaded closing prices into successive components and stacks them as charts. The
 * create button reads its chart count from its own caption and rebuilds listCharts with one more
 * container than that count. On each pass it draws the array returned by HHT.GetIMF, subtracts
 * that array from the working series and passes the remainder on; the last container draws what is
 * left. The size handler re-tiles whatever listCharts holds, and the second button runs an EMD
 * loop over the first 200 closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Basics;
using myStockLib.Data;

namespace TrendView
{
	public class ctlHHTView : UserControl
	{
		Label label1;
		Button btnCreate;
		Button button1;
		IContainer components = null;
		/// <summary>
		/// Number of extracted components; listCharts holds one more container, for the remainder.
		/// </summary>
		int  graphCount = 4;
		// 컨테이너
		public List<ChartContainer> listCharts = new List<ChartContainer>();

		public ctlHHTView()
		{
			InitializeComponent();
		}


		private void btnCreate_Click(object sender, EventArgs e)
		{
			if (Document.stock.dataClose.Count == 0)
			{
				MessageBox.Show("데이터를 로드하세요","오류");
				return;
			}
			// The clicked button's caption must be an integer: "4" gives four component charts
			// plus one remainder chart.
			graphCount = Int32.Parse(((Button) sender).Text);

			// Walks backwards so that removing a control does not shift the indices still to be
			// visited.
			for(int i=this.Controls.Count-1; i >= 0; i-- )
			{
				if (this.Controls[i] is ChartContainer)
				{
					this.Controls.Remove(this.Controls[i]);
				}
			}

			listCharts.Clear();

			for(int i=0; i <= graphCount; i++)
			{
				var c = new ChartContainer();		
				listCharts.Add(c);
			}			

			HHT iHHT = new HHT();

			int count = Math.Min(300, Document.stock.dataClose.Count);
			double[] x_data = new double[count];
			double[] y_data = new double[count];
			double[] rev_y_data = new double[count];

			// Reads the first count closes, at most 300.
			for (int i = 0; i < count; i++)
			{				
				x_data[i] = Document.stock.dataClose[i];
				y_data[i] = Document.stock.dataClose[i];
				rev_y_data[i] = Document.stock.dataClose[i];
			}			

			for (int k = 0; k < graphCount; k++)
			{
				// y_data keeps this pass's input, so the remainder can be formed after GetIMF has
				// run on rev_y_data.
				for (int i = 0; i < count; i++)
					y_data[i] = rev_y_data[i];

				double[] residue = iHHT.GetIMF(rev_y_data);
				// On a null result the method stops before any new container is placed on the
				// control.
				if (residue == null)
					return;

				List<double> data_list_org = new List<double>();
				for (int j = 0; j < y_data.Length; j++)
					data_list_org.Add(residue[j]);

				listCharts[k].master.YlabelPixel = 15;
				listCharts[k].master.fnd.dataClose = data_list_org;
				listCharts[k].master.ForceRedrawOnce = true;
				listCharts[k].master.Draw();

				// Example: an input of 10 with a component of 3 leaves 7, which the next pass
				// decomposes.
				for (int j = 0; j < rev_y_data.Length; j++)
					rev_y_data[j] = y_data[j] - residue[j];				
			}

			List<double> data_list = new List<double>();
			for (int j = 0; j < y_data.Length; j++)
				data_list.Add(rev_y_data[j]);

			listCharts[graphCount].master.YlabelPixel = 15;
			listCharts[graphCount].master.fnd.dataClose = data_list;
			listCharts[graphCount].master.ForceRedrawOnce = true;
			listCharts[graphCount].master.Draw();

			// 컨테이너 화면 갱신.
			var w = this.Width - 120;
			// With graphCount 4 and a height of 500, five 100-pixel charts sit at tops 0, 100,
			// 200, 300 and 400. The 120 pixels taken off the width leave the right-anchored
			// buttons uncovered.
			var h = this.Height / (graphCount+1);

			for(int i=0; i<= graphCount; i++)
			{
				listCharts[i].BackColor = Color.White;
				listCharts[i].Width = w;
				listCharts[i].Height = h;
				listCharts[i].Top = i * h;
				this.Controls.Add(listCharts[i]);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.label1 = new Label();
			this.btnCreate = new Button();
			this.button1 = new Button();
			this.SuspendLayout();
			// label1
			this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.label1.AutoSize = true;
			this.label1.Location = new Point(684, 7);
			this.label1.Name = "label1";
			this.label1.Size = new Size(59, 12);
			this.label1.TabIndex = 211;
			this.label1.Text = "";
			// btnCreate
			this.btnCreate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCreate.Font = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.btnCreate.ForeColor = Color.Teal;
			this.btnCreate.Location = new Point(685, 22);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new Size(100, 22);
			this.btnCreate.TabIndex = 209;
			this.btnCreate.Text = "";
			this.btnCreate.UseVisualStyleBackColor = true;
			this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
			// button1
			this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.button1.Font = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
			this.button1.ForeColor = Color.Teal;
			this.button1.Location = new Point(685, 74);
			this.button1.Name = "button1";
			this.button1.Size = new Size(100, 22);
			this.button1.TabIndex = 209;
			this.button1.Text = "";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// ctlHHTView
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnCreate);
			this.Name = "ctlHHTView";
			this.Size = new Size(788, 569);
			this.SizeChanged += new EventHandler(this.ctlHHTView_SizeChanged);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void ctlHHTView_SizeChanged(object sender, System.EventArgs e)
		{
			if (listCharts.Count == 0)
				return;

			var h = this.Height;
			// Splits the height evenly; any leftover pixels from the integer division stay empty
			// at the bottom.
			var h1 = h / listCharts.Count;
			var w = this.Width - 120;

			for (int i = 0; i < listCharts.Count; i++)
			{
				listCharts[i].Width = w;
				listCharts[i].Left = 0;
				listCharts[i].Height = h1;
				listCharts[i].Top = i * h1;
			}

		}
		
		void button1_Click(object sender, System.EventArgs e)
		{
			 int count = 200;
			if (Document.stock.dataClose.Count < count)
			{
				MessageBox.Show("데이터를 로드하세요","오류");
				return;
			}
            double[] x_data = new double[count];
            double[] y_data = new double[count];

            for (int i = 0; i < count; i++)
            {
				x_data[i] = i;
                y_data[i] = Document.stock.dataClose[i];
            }
            // These buffers are half the sample length and are passed by ref for emd.imf to fill.
            double[] IMF1_middle = new double[count / 2];
            double[] IMF1_min = new double[count / 2];
            double[] IMF1_max = new double[count / 2];
            double[] IMF1_data = new double[count / 2];
            List<double[]> residDataList = new List<double[]>();

            EMD emd = new EMD();
            int k = 0;
            // Calls emd.imf repeatedly and collects each result until emd.Max_size plus
            // emd.Min_size is 20 or less. y_data is passed by ref, so each call may replace the
            // series that the next call uses.
            do
            {
                double[] imfData = new double[] { };
                imfData = emd.imf(x_data, ref y_data, ref IMF1_middle, ref IMF1_min, ref IMF1_max, ref IMF1_data);
                residDataList.Add(imfData);
                k++;

            }

            while (emd.Max_size + emd.Min_size > 20);
        }
	}
}
