/*
 * An always-on-top tool window that shows one day's price bar: the date with its weekday, value,
 * open, high, low, close, volume, change against the previous close, and the high-low range.
 * Callers fill it through ShowDetails, which formats and colours each label. Closing the window
 * only hides it, so the same instance can be shown again. WndProc keeps mouse clicks from
 * activating it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Basics
{
    public class frmDetails : Form
    {
        /// <summary>
        /// Win32 call used by WndProc when the non-client area is being activated.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hWnd);

        /// <summary>
        /// Win32 message and result codes checked or returned in WndProc.
        /// </summary>
        const int WM_ACTIVATE = 0x0006;
        const int WM_NCACTIVATE = 0x0086;
        const int WM_ACTIVATEAPP = 0x001C;
        const int WA_NONE = 0;
        const int WM_MOUSEACTIVATE = 0x0021;
        const int MA_NOACTIVATE = 3;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblDateTitle;
        private System.Windows.Forms.Label lblValueTitle;
        private System.Windows.Forms.Label lblOpenTitle;
        private System.Windows.Forms.Label lblHighTitle;
        private System.Windows.Forms.Label lblLowTitle;
        private System.Windows.Forms.Label lblCloseTitle;
        private System.Windows.Forms.Label lblVolumeTitle;
        private System.Windows.Forms.Label lblChangeTitle;
        private System.Windows.Forms.Label lblRangeTitle;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblOpen;
        private System.Windows.Forms.Label lblHigh;
        private System.Windows.Forms.Label lblLow;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblChange;
        private System.Windows.Forms.Label lblRange;

        protected override void WndProc(ref Message m)
        {
            // Answering MA_NOACTIVATE stops a click from activating the form. Returning early
            // skips base.WndProc, so the default activation does not run.
            if (m.Msg == WM_MOUSEACTIVATE)
            {
                m.Result = (IntPtr)MA_NOACTIVATE;
                return;
            }
            else if (m.Msg == WM_NCACTIVATE)
            {
                // Only a nonzero low word of wParam triggers the SetActiveWindow call. The message
                // then still falls through to base.WndProc.
                if (((int)m.WParam & 0xFFFF) != WA_NONE)
                {
                    if (m.LParam != IntPtr.Zero)
                    {
                        // A nonzero lParam is passed straight to SetActiveWindow as a window
                        // handle.
                        SetActiveWindow(m.LParam);
                    }
                    else
                    {
                        SetActiveWindow(IntPtr.Zero);
                    }
                }
            }

            // Every message except WM_MOUSEACTIVATE reaches the default handling here.
            base.WndProc(ref m);
        }

        public frmDetails()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDateTitle = new System.Windows.Forms.Label();
            this.lblValueTitle = new System.Windows.Forms.Label();
            this.lblOpenTitle = new System.Windows.Forms.Label();
            this.lblHighTitle = new System.Windows.Forms.Label();
            this.lblLowTitle = new System.Windows.Forms.Label();
            this.lblCloseTitle = new System.Windows.Forms.Label();
            this.lblVolumeTitle = new System.Windows.Forms.Label();
            this.lblChangeTitle = new System.Windows.Forms.Label();
            this.lblRangeTitle = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblOpen = new System.Windows.Forms.Label();
            this.lblHigh = new System.Windows.Forms.Label();
            this.lblLow = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblChange = new System.Windows.Forms.Label();
            this.lblRange = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDateTitle
            // 
            this.lblDateTitle.AutoSize = true;
            this.lblDateTitle.ForeColor = System.Drawing.Color.White;
            this.lblDateTitle.Location = new System.Drawing.Point(13, 9);
            this.lblDateTitle.Name = "lblDateTitle";
            this.lblDateTitle.Size = new System.Drawing.Size(29, 12);
            this.lblDateTitle.TabIndex = 0;
            this.lblDateTitle.Text = "";
            // 
            // lblValueTitle
            // 
            this.lblValueTitle.AutoSize = true;
            this.lblValueTitle.ForeColor = System.Drawing.Color.White;
            this.lblValueTitle.Location = new System.Drawing.Point(13, 34);
            this.lblValueTitle.Name = "lblValueTitle";
            this.lblValueTitle.Size = new System.Drawing.Size(29, 12);
            this.lblValueTitle.TabIndex = 0;
            this.lblValueTitle.Text = "";
            // 
            // lblOpenTitle
            // 
            this.lblOpenTitle.AutoSize = true;
            this.lblOpenTitle.ForeColor = System.Drawing.Color.White;
            this.lblOpenTitle.Location = new System.Drawing.Point(1, 59);
            this.lblOpenTitle.Name = "lblOpenTitle";
            this.lblOpenTitle.Size = new System.Drawing.Size(41, 12);
            this.lblOpenTitle.TabIndex = 0;
            this.lblOpenTitle.Text = "";
            // 
            // lblHighTitle
            // 
            this.lblHighTitle.AutoSize = true;
            this.lblHighTitle.ForeColor = System.Drawing.Color.White;
            this.lblHighTitle.Location = new System.Drawing.Point(1, 84);
            this.lblHighTitle.Name = "lblHighTitle";
            this.lblHighTitle.Size = new System.Drawing.Size(41, 12);
            this.lblHighTitle.TabIndex = 0;
            this.lblHighTitle.Text = "";
            // 
            // lblLowTitle
            // 
            this.lblLowTitle.AutoSize = true;
            this.lblLowTitle.ForeColor = System.Drawing.Color.White;
            this.lblLowTitle.Location = new System.Drawing.Point(1, 109);
            this.lblLowTitle.Name = "lblLowTitle";
            this.lblLowTitle.Size = new System.Drawing.Size(41, 12);
            this.lblLowTitle.TabIndex = 0;
            this.lblLowTitle.Text = "";
            // 
            // lblCloseTitle
            // 
            this.lblCloseTitle.AutoSize = true;
            this.lblCloseTitle.ForeColor = System.Drawing.Color.White;
            this.lblCloseTitle.Location = new System.Drawing.Point(1, 134);
            this.lblCloseTitle.Name = "lblCloseTitle";
            this.lblCloseTitle.Size = new System.Drawing.Size(41, 12);
            this.lblCloseTitle.TabIndex = 0;
            this.lblCloseTitle.Text = "";
            // 
            // lblVolumeTitle
            // 
            this.lblVolumeTitle.AutoSize = true;
            this.lblVolumeTitle.ForeColor = System.Drawing.Color.White;
            this.lblVolumeTitle.Location = new System.Drawing.Point(1, 159);
            this.lblVolumeTitle.Name = "lblVolumeTitle";
            this.lblVolumeTitle.Size = new System.Drawing.Size(41, 12);
            this.lblVolumeTitle.TabIndex = 0;
            this.lblVolumeTitle.Text = "";
            // 
            // lblChangeTitle
            // 
            this.lblChangeTitle.AutoSize = true;
            this.lblChangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblChangeTitle.Location = new System.Drawing.Point(13, 184);
            this.lblChangeTitle.Name = "lblChangeTitle";
            this.lblChangeTitle.Size = new System.Drawing.Size(29, 12);
            this.lblChangeTitle.TabIndex = 0;
            this.lblChangeTitle.Text = "";
            // 
            // lblRangeTitle
            // 
            this.lblRangeTitle.AutoSize = true;
            this.lblRangeTitle.ForeColor = System.Drawing.Color.White;
            this.lblRangeTitle.Location = new System.Drawing.Point(13, 209);
            this.lblRangeTitle.Name = "lblRangeTitle";
            this.lblRangeTitle.Size = new System.Drawing.Size(29, 12);
            this.lblRangeTitle.TabIndex = 0;
            this.lblRangeTitle.Text = "";
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDate.Location = new System.Drawing.Point(45, 9);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(99, 12);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblValue
            // 
            this.lblValue.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblValue.ForeColor = System.Drawing.Color.White;
            this.lblValue.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblValue.Location = new System.Drawing.Point(45, 34);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(99, 12);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOpen
            // 
            this.lblOpen.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblOpen.ForeColor = System.Drawing.Color.White;
            this.lblOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblOpen.Location = new System.Drawing.Point(45, 59);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(99, 12);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "";
            this.lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHigh
            // 
            this.lblHigh.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblHigh.ForeColor = System.Drawing.Color.White;
            this.lblHigh.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblHigh.Location = new System.Drawing.Point(45, 84);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(99, 12);
            this.lblHigh.TabIndex = 0;
            this.lblHigh.Text = "";
            this.lblHigh.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblLow
            // 
            this.lblLow.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblLow.ForeColor = System.Drawing.Color.Red;
            this.lblLow.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLow.Location = new System.Drawing.Point(45, 109);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(99, 12);
            this.lblLow.TabIndex = 0;
            this.lblLow.Text = "";
            this.lblLow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblClose
            // 
            this.lblClose.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblClose.ForeColor = System.Drawing.Color.White;
            this.lblClose.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblClose.Location = new System.Drawing.Point(45, 134);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(99, 12);
            this.lblClose.TabIndex = 0;
            this.lblClose.Text = "";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVolume
            // 
            this.lblVolume.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblVolume.ForeColor = System.Drawing.Color.Gold;
            this.lblVolume.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblVolume.Location = new System.Drawing.Point(45, 159);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(99, 12);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblChange
            // 
            this.lblChange.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblChange.ForeColor = System.Drawing.Color.White;
            this.lblChange.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblChange.Location = new System.Drawing.Point(45, 184);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new System.Drawing.Size(99, 12);
            this.lblChange.TabIndex = 0;
            this.lblChange.Text = "";
            this.lblChange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblRange
            // 
            this.lblRange.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold);
            this.lblRange.ForeColor = System.Drawing.Color.White;
            this.lblRange.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblRange.Location = new System.Drawing.Point(45, 209);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new System.Drawing.Size(99, 12);
            this.lblRange.TabIndex = 0;
            this.lblRange.Text = "";
            this.lblRange.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(144, 232);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.lblRangeTitle);
            this.Controls.Add(this.lblChange);
            this.Controls.Add(this.lblChangeTitle);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.lblVolumeTitle);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblCloseTitle);
            this.Controls.Add(this.lblLow);
            this.Controls.Add(this.lblLowTitle);
            this.Controls.Add(this.lblHigh);
            this.Controls.Add(this.lblHighTitle);
            this.Controls.Add(this.lblOpen);
            this.Controls.Add(this.lblOpenTitle);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblValueTitle);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.lblDateTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "frmDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmDetails_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDetails_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        /// <summary>
        /// Indexed by (int)DayOfWeek, where Sunday is 0, so the order must stay Sun through Sat.
        /// </summary>
        public List<string> dayofweeks = new List<string>() { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        private void frmDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps the form and its labels alive for the next
            // ShowDetails call.
            this.Visible = false;
            e.Cancel = true;
        }
        /// <summary>
        /// Re-entrancy guard: ShowDetails sets it on entry and clears it at the end, and any call
        /// made while it is set does nothing.
        /// </summary>
        bool bInProgress = false;
        private void frmDetails_Load(object sender, EventArgs e)
        {
        }

        public void ShowDetails(string caption, string date, double value, double open, double high, double low, double close, double volume, double lastClose)
        {
            if (!bInProgress)
            {
                bInProgress = true;
                this.Text = caption;

                // date must be at least eight digits, in yyyyMMdd form. A shorter or non-numeric
                // string makes Substring or int.Parse throw.
                int year = int.Parse(date.Substring(0, 4));
                int month = int.Parse(date.Substring(4, 2));
                int day = int.Parse(date.Substring(6, 2));

                // An impossible month or day makes this constructor throw.
                DateTime dt = new DateTime(year, month, day);

                lblDate.Text = year.ToString() + "年" + month.ToString() + "月" + day.ToString() + "日 " + dayofweeks[(int)dt.DayOfWeek];
                lblValue.Text = value.ToString();

                // Red means above the previous close. Lime means equal or below. High, low and
                // close below use the same rule.
                if (open > lastClose)
                {
                    lblOpen.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblOpen.ForeColor = System.Drawing.Color.Lime;
                }
                lblOpen.Text = open.ToString();

                if (high > lastClose)
                {
                    lblHigh.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblHigh.ForeColor = System.Drawing.Color.Lime;
                }
                lblHigh.Text = high.ToString();

                if (low > lastClose)
                {
                    lblLow.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblLow.ForeColor = System.Drawing.Color.Lime;
                }
                lblLow.Text = low.ToString();

                if (close > lastClose)
                {
                    lblClose.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblClose.ForeColor = System.Drawing.Color.Lime;
                }
                lblClose.Text = close.ToString();

                lblVolume.Text = volume.ToString();
                // The colour compares close with open, but the text below measures close against
                // lastClose.
                if (close > open)
                {
                    lblChange.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    lblChange.ForeColor = System.Drawing.Color.Lime;
                }
                // For example, close 10.5 and lastClose 10 give "0.50 (5.00%)". A lastClose of 0
                // yields an infinite or NaN percentage rather than an exception.
                lblChange.Text = (close - lastClose).ToString("N2") + " (" + ((close - lastClose) / lastClose * 100.0).ToString("N2") + "%)";

                // The range is measured against open. For example, high 11, low 10 and open 10
                // give "10.00%".
                lblRange.Text = ((high - low) / open * 100.0).ToString("N2") + "%";

                bInProgress = false;
            }
        }
    }
}
