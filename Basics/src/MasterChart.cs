/*
 * Declares the timer and right-click menu; InitializeComponent builds them and wires the timer
 * tick, menu clicks, menu opening, load, resize, mouse-move and double-click to handlers. The
 * timer and menu are created on components, which Dispose releases.
 */
namespace Basics {
    using System;
    using System.Windows.Forms;

    public partial class MasterChart : UserControl {
        private System.Windows.Forms.Timer mTimer;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmSave;
        private System.Windows.Forms.ToolStripMenuItem tsmClearAllIndicator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tmsOpenNewFile;
        private System.Windows.Forms.ToolStripMenuItem tsmParameter;
        /// <summary>
        /// Set to CheckOnClick, so Checked has already flipped when its click handler reads it;
        /// tsmDrawIndicator's handler instead negates the state copied in at menu opening.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tsmDrawInformation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmDrawIndicator;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            mTimer = new System.Windows.Forms.Timer(components);
            contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            tsmDrawInformation = new System.Windows.Forms.ToolStripMenuItem();
            tsmDrawIndicator = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tmsOpenNewFile = new System.Windows.Forms.ToolStripMenuItem();
            tsmClearAllIndicator = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            tsmSave = new System.Windows.Forms.ToolStripMenuItem();
            tsmParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTimer
            // 
            mTimer.Tick += new System.EventHandler(mTimer_Tick);
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsmDrawInformation,
            tsmDrawIndicator,
            toolStripSeparator1,
            tmsOpenNewFile,
            tsmClearAllIndicator,
            toolStripSeparator2,
            tsmSave,
            tsmParameter});
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new System.Drawing.Size(143, 148);
            contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip_Opening);
            // 
            // tsmDrawInformation
            // 
            tsmDrawInformation.CheckOnClick = true;
            tsmDrawInformation.Image = global::Basics.Properties.Resources.DrawInformation;
            tsmDrawInformation.Name = "tsmDrawInformation";
            tsmDrawInformation.Size = new System.Drawing.Size(142, 22);
            tsmDrawInformation.Text = "显示信息";
            tsmDrawInformation.Click += new System.EventHandler(tsmDrawInformation_Click);
            // 
            // tsmDrawIndicator
            // 
            tsmDrawIndicator.Image = global::Basics.Properties.Resources.DrawIndicator;
            tsmDrawIndicator.Name = "tsmDrawIndicator";
            tsmDrawIndicator.Size = new System.Drawing.Size(142, 22);
            tsmDrawIndicator.Text = "显示指标";
            tsmDrawIndicator.Click += new System.EventHandler(tsmDrawIndicator_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(139, 6);
            // 
            // tmsOpenNewFile
            // 
            tmsOpenNewFile.Image = global::Basics.Properties.Resources.OpenFile;
            tmsOpenNewFile.Name = "tmsOpenNewFile";
            tmsOpenNewFile.Size = new System.Drawing.Size(142, 22);
            tmsOpenNewFile.Text = "打开文件";
            tmsOpenNewFile.Click += new System.EventHandler(tmsOpenNewFile_Click);
            // 
            // tsmClearAllIndicator
            // 
            tsmClearAllIndicator.Image = global::Basics.Properties.Resources.ClearIndicator;
            tsmClearAllIndicator.Name = "tsmClearAllIndicator";
            tsmClearAllIndicator.Size = new System.Drawing.Size(142, 22);
            tsmClearAllIndicator.Text = "清除指标";
            tsmClearAllIndicator.Click += new System.EventHandler(tsmClearAllIndicator_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(139, 6);
            // 
            // tsmSave
            // 
            tsmSave.Image = global::Basics.Properties.Resources.SavePicture;
            tsmSave.Name = "tsmSave";
            tsmSave.Size = new System.Drawing.Size(142, 22);
            tsmSave.Text = "保存图片";
            tsmSave.Click += new System.EventHandler(tsmSave_Click);
            // 
            // tsmParameter
            // 
            tsmParameter.Name = "tsmParameter";
            tsmParameter.Size = new System.Drawing.Size(142, 22);
            tsmParameter.Text = "参数设置";
            tsmParameter.Click += new System.EventHandler(btParameter_Click);
            // 
            // MasterChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = contextMenuStrip;
            this.Name = "MasterChart";
            this.Size = new System.Drawing.Size(438, 207);
            this.Load += new System.EventHandler(MasterChart_Load);
            this.DoubleClick += new System.EventHandler(chartmap_DoubleClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(chartmap_MouseMove);
            this.SizeChanged += new System.EventHandler(MasterChart_SizeChanged);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
