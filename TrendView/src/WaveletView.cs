/*
 * Shows a multilevel wavelet decomposition of the loaded closing prices as a column of stacked
 * charts. A column of buttons on the right starts a transform, passing the clicked button's Text
 * as the wavelet selector. Six radio buttons set the number of levels in _nLayer. Each click
 * discards the old charts, runs the forward transform, cuts its output into consecutive slices and
 * draws each slice in its own ChartContainer. The resize handler then keeps those charts sharing
 * the control's height.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Basics;

namespace TrendView 
{
    public class WaveletView : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private Button button1;
        private Button button2;
        private Button button3;
        private Button button4;
        private Button button5;
        private Button button6;
        private Button button7;
        private Button button8;
        private Button button9;
        private Button button10;
        private Button button11;
        private Button button12;
        private Button button13;
        private Button button14;
        private Button button15;
        private Button button16;
        private Button button17;
        private Button button18;
        private Button button19;
        private Button button20;
        private Button button21;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private Label label1;

        /// <summary>
        /// Decomposition depth for the next click. It starts at 4, matching radioButton4, which
        /// starts checked. Changing it does not alter charts already drawn.
        /// </summary>
        int _nLayer = 4;
        /// <summary>
        /// Holds _nLayer + 1 charts after a click. Index 0 and 1 show the two shortest slices of
        /// the transform output, and later indexes show successively longer slices.
        /// </summary>
        public List<ChartContainer> listCharts = new List<ChartContainer>();
        public WaveletView()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks the 21 buttons 24 pixels apart at x 685, anchored top-right so they stay beside
        /// the charts when the control widens. Their tops are not in name order: button18 and
        /// button20 take the 399 and 423 slots. All buttons share one click handler, and all radio
        /// buttons share one change handler.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            button4 = new Button();
            button5 = new Button();
            button6 = new Button();
            button7 = new Button();
            button8 = new Button();
            button9 = new Button();
            button10 = new Button();
            button11 = new Button();
            button12 = new Button();
            button13 = new Button();
            button14 = new Button();
            button15 = new Button();
            button16 = new Button();
            button17 = new Button();
            button18 = new Button();
            button19 = new Button();
            button20 = new Button();
            button21 = new Button();
            radioButton1 = new RadioButton();
            radioButton2 = new RadioButton();
            radioButton3 = new RadioButton();
            radioButton4 = new RadioButton();
            radioButton5 = new RadioButton();
            radioButton6 = new RadioButton();
            label1 = new Label();
            this.SuspendLayout();

            Button[] buttons = { button1, button2, button3, button4, button5, button6, button7,
                                 button8, button9, button10, button11, button12, button13, button14,
                                 button15, button16, button17, button18, button19, button20, button21 };
            int[] buttonTops = { 63, 87, 111, 135, 159, 183, 207,
                                 231, 255, 279, 303, 327, 351, 375,
                                 447, 471, 495, 399, 519, 423, 543 };
            for (int n = 0; n < buttons.Length; n++)
            {
                buttons[n].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttons[n].Font = new Font("", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
                buttons[n].ForeColor = Color.Teal;
                buttons[n].Location = new Point(685, buttonTops[n]);
                buttons[n].Name = "button" + (n + 1);
                buttons[n].Size = new Size(100, 22);
                buttons[n].TabIndex = 209;
                buttons[n].Text = "";
                buttons[n].UseVisualStyleBackColor = true;
                buttons[n].Click += new EventHandler(button1_Click);
            }

            InitRadioButton(radioButton1, "radioButton1", 686, 27);
            InitRadioButton(radioButton2, "radioButton2", 721, 27);
            InitRadioButton(radioButton3, "radioButton3", 756, 27);
            radioButton4.Checked = true;
            radioButton4.TabStop = true;
            InitRadioButton(radioButton4, "radioButton4", 686, 44);
            InitRadioButton(radioButton6, "radioButton6", 756, 44);
            InitRadioButton(radioButton5, "radioButton5", 721, 44);

            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new Point(684, 7);
            label1.Name = "label1";
            label1.Size = new Size(59, 12);
            label1.TabIndex = 211;
            label1.Text = "";

            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            this.Controls.Add(label1);
            this.Controls.Add(radioButton4);
            this.Controls.Add(radioButton3);
            this.Controls.Add(radioButton5);
            this.Controls.Add(radioButton6);
            this.Controls.Add(radioButton2);
            this.Controls.Add(radioButton1);
            this.Controls.Add(button21);
            this.Controls.Add(button14);
            this.Controls.Add(button20);
            this.Controls.Add(button9);
            this.Controls.Add(button19);
            this.Controls.Add(button13);
            this.Controls.Add(button18);
            this.Controls.Add(button17);
            this.Controls.Add(button8);
            this.Controls.Add(button12);
            this.Controls.Add(button16);
            this.Controls.Add(button7);
            this.Controls.Add(button11);
            this.Controls.Add(button15);
            this.Controls.Add(button6);
            this.Controls.Add(button10);
            this.Controls.Add(button5);
            this.Controls.Add(button4);
            this.Controls.Add(button3);
            this.Controls.Add(button2);
            this.Controls.Add(button1);
            this.Name = "WaveletView";
            this.Size = new Size(788, 569);
            this.Load += new EventHandler(WaveletView_Load);
            this.SizeChanged += new EventHandler(WaveletView_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Gives one radio button the shared layout and wires it to the handler that recomputes
        /// _nLayer.
        /// </summary>
        private void InitRadioButton(RadioButton radio, string name, int x, int y)
        {
            radio.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            radio.AutoSize = true;
            radio.Location = new Point(x, y);
            radio.Name = name;
            radio.Size = new Size(29, 16);
            radio.TabIndex = 210;
            radio.Text = "";
            radio.UseVisualStyleBackColor = true;
            radio.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // With no closing prices there is nothing to transform, so a localized message is
            // shown and the existing charts stay.
            if (Document.stock.dataClose.Count == 0)
            {
                MessageBox.Show(Config.RessageManager.GetString("Error1"), Config.RessageManager.GetString("Note"));
                return;
            }
            //clear all
            for (int n = Controls.Count; n > 0; n--)
            { 
                // Walking backward keeps each removal from shifting the indexes still to be
                // visited.
                if (Controls[n-1] is ChartContainer)
                    Controls.Remove(Controls[n-1]);
            }
            listCharts.Clear();
            for (int n = 0; n <= _nLayer; n++)
            {
                ChartContainer t = new ChartContainer();
                listCharts.Add(t);
            }
            List<double> a = new List<double>();
            Seq seq = new Seq(Document.stock.dataClose, _nLayer);
            WaveletTransform wvlt = new WaveletTransform(((Button)sender).Text);
            Seq wt = wvlt.fwt(seq, _nLayer);
            a = wt.DoubleList;
            // m is the length of the shortest slice. If the transform returns 64 values with 4
            // levels, m is 64 / 16 = 4, so C takes a[0..4) and D takes a[4..8).
            int m = (int)(a.Count / Math.Pow(2, _nLayer));
            List<double> C = new List<double>();
            for (int n = 0; n < m; n++)
            {
                C.Add(a[n]);
            }
            List<double> D = new List<double>();
            for (int n = 0; n < m; n++)
            {
                D.Add(a[m + n]);
            }
            C = Tool.Duplicate(C, _nLayer);
            D = Tool.Duplicate(D, _nLayer);
            listCharts[0].master.YlabelPixel = 15;
            listCharts[0].master.fnd.dataClose = C;
            listCharts[0].master.ForceRedrawOnce = true;
            listCharts[0].master.Draw();
            listCharts[1].master.YlabelPixel = 15;
            listCharts[1].master.fnd.dataClose = D;
            listCharts[1].master.ForceRedrawOnce = true;
            listCharts[1].master.Draw();

            for (int n = 2; n < listCharts.Count; n++)
            {
                List<double> b = new List<double>();
                // Slice n starts at 2^(n-1)*m and is as long as its offset. With m = 4 and 4
                // levels, charts 2, 3 and 4 take a[8..16), a[16..32) and a[32..64). The Duplicate
                // factor falls from 3 to 1 as each slice doubles.
                int s = (int)Math.Pow(2, n - 1) * m;
                for (int j = 0; j < s; j++)
                {
                    b.Add(a[s + j]);
                }
                b = Tool.Duplicate(b, _nLayer - n + 1);
                listCharts[n].master.YlabelPixel = 15;
                listCharts[n].master.fnd.dataClose = b;
                listCharts[n].master.ForceRedrawOnce = true;
                listCharts[n].master.Draw();
            }
            // The rightmost 120 pixels are left free for the buttons and radio buttons placed at x
            // 684 and beyond.
            int pixels = this.Width - 120;
            int eachheight = this.Height / (_nLayer + 1);
            for (int n = 0; n <= _nLayer; n++)
            {
                listCharts[n].BackColor = Color.White;
                listCharts[n].Width = pixels;
                listCharts[n].Height = eachheight;
                listCharts[n].Top = n * eachheight;
                this.Controls.Add(listCharts[n]);
            }
        }

        private void WaveletView_SizeChanged(object sender, EventArgs e)
        {
            // Before the first click the list is empty and a resize changes nothing.
            if (listCharts.Count == 0)
                return;
            int pixels = this.Height;
            int eachheight = pixels / listCharts.Count;
            int widthpixels = this.Width - 120;
            for (int n = 0; n < listCharts.Count; n++)
            {
                listCharts[n].Width = widthpixels;
                listCharts[n].Left = 0;
                listCharts[n].Height = eachheight;
                listCharts[n].Top = n * eachheight;
            }
        }

        private void WaveletView_Load(object sender, EventArgs e)
        {

        }
        #region 选择层数
        /// <summary>
        /// Reads all six radio buttons, so it makes no difference whether the unchecked or the
        /// newly checked one raises the event first. The checked one sets _nLayer between 1 and 6.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked == true)
            { _nLayer = 1; }
            if (radioButton2.Checked == true)
            { _nLayer = 2; }
            if (radioButton3.Checked == true)
            { _nLayer = 3; }
            if (radioButton4.Checked == true)
            { _nLayer = 4; }
            if (radioButton5.Checked == true)
            { _nLayer = 5; }
            if (radioButton6.Checked == true)
            { _nLayer = 6; }
        }
        #endregion
    }
}
