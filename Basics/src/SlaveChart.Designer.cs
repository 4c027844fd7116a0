using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Basics.Properties;

namespace Basics
{
    partial class SlaveChart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Timers and the context menu are created with components, so disposing it stops the
            // timers before the control goes away.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            //
            //below are right click popup menu controls
            //
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeEmbededChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addIndicatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.saveGraphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setParaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            this.timer_measureThreadCalculationDepth = new System.Windows.Forms.Timer(this.components);//below are timers
            this.timer_play = new System.Windows.Forms.Timer(this.components);
            this.timer_wait = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeEmbededChartToolStripMenuItem,
            this.addIndicatorToolStripMenuItem,
            this.toolStripSeparator8,
            this.saveGraphToolStripMenuItem,
            this.setParaToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(131, 98);
            //
            //removeEmbededChartToolStripMenuItem
            //
            this.removeEmbededChartToolStripMenuItem.Image = Resources.close_16xMD;
            this.removeEmbededChartToolStripMenuItem.Name = "removeEmbededChartToolStripMenuItem";
            this.removeEmbededChartToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.removeEmbededChartToolStripMenuItem.Text = Resources.deleteslave;
            this.removeEmbededChartToolStripMenuItem.Click += new System.EventHandler(this.DeleteSlave);
            //
            //addIndicatorToolStripMenuItem
            //
            this.addIndicatorToolStripMenuItem.Image = Resources.baseline_add_white_48dp;
            this.addIndicatorToolStripMenuItem.Name = "addIndicatorToolStripMenuItem";
            this.addIndicatorToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.addIndicatorToolStripMenuItem.Text = Resources.additarget;
            this.addIndicatorToolStripMenuItem.Click += new System.EventHandler(this.SendOscillatorProcess);
            // 
            // toolStripSeparator8
            //
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(127, 6);
            //
            // saveGraphToolStripMenuItem
            //
            this.saveGraphToolStripMenuItem.Image = Resources.interface_button_icon;
            this.saveGraphToolStripMenuItem.Name = "saveGraphToolStripMenuItem";
            this.saveGraphToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.saveGraphToolStripMenuItem.Text = Resources.savepicture;
            this.saveGraphToolStripMenuItem.Click += new System.EventHandler(this.SaveGraph);
            //
            //setParaToolStripMenuItem
            //
            this.setParaToolStripMenuItem.Name = "setParaToolStripMenuItem";
            this.setParaToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.setParaToolStripMenuItem.Text = Resources.eSettings;
            this.setParaToolStripMenuItem.Click += new System.EventHandler(this.MyParaSetting);

            // 
            // timer_measureThreadCalculationDepth
            //
            this.timer_measureThreadCalculationDepth.Enabled = true;
            this.timer_measureThreadCalculationDepth.Interval = 500;
            this.timer_measureThreadCalculationDepth.Tick += new System.EventHandler(this.Timer_RefreshUI);
            //
            // timer_play
            //
            this.timer_play.Tick += new System.EventHandler(this.timer_play_Tick);
            //
            //this
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Name = "SlaveChart";
            this.Size = new System.Drawing.Size(436, 157);
            this.Load += new System.EventHandler(this.SlaveChart_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SlaveChart_MouseMove);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.SwitchMapSize);
            this.SizeChanged += new System.EventHandler(this.GraphRefresh);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            
          
        }



        #endregion

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem removeEmbededChartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveGraphToolStripMenuItem;
        /// <summary>
        /// Ticks every 500 ms into Timer_RefreshUI. OnOtherChartScrolled disables it.
        /// </summary>
        private System.Windows.Forms.Timer timer_measureThreadCalculationDepth;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        /// <summary>
        /// No Interval is set, so the glide steps at the Windows Forms default of 100 ms.
        /// </summary>
        private System.Windows.Forms.Timer timer_play;
        private System.Windows.Forms.Timer timer_wait;
        private System.Windows.Forms.ToolStripMenuItem setParaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addIndicatorToolStripMenuItem;
      
    }
}
