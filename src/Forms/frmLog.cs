/*
 * Read-only log window that mirrors Logger.DefaultLog. The constructor fills the text box once;
 * then the designer timer polls every 500 ms and refreshes only when the shown text differs from
 * the log.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MT.WindowsUI;

namespace TubeBox.Forms
{
    public class frmLog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrLame;
        private System.Windows.Forms.TextBox txtLog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        //Der Designer benötigt diese Prozedur.
        //Sie kann mit dem Designer modifiziert werden.
        //Verwenden Sie nicht den Code-Editor zum Bearbeiten.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLog));
            this.tmrLame = new System.Windows.Forms.Timer(this.components);
            this.txtLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            //tmrLame
            //
            this.tmrLame.Enabled = true;
            this.tmrLame.Interval = 500;
            this.tmrLame.Tick += new System.EventHandler(this.tmrLame_Tick);
            //
            //txtLog
            //
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(0, 0);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(592, 222);
            this.txtLog.TabIndex = 0;
            //
            //frmLog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 222);
            this.Controls.Add(this.txtLog);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLog";
            this.ShowInTaskbar = false;
            this.Text = "TubeBox!-Log";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        public frmLog()
        {
            Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            UpdateLog();
        }

        private void tmrLame_Tick(object sender, EventArgs e)
        {
            if (txtLog.Text != Logger.DefaultLog)
            {
                UpdateLog();
            }
        }
        /// <summary>
        /// Replaces the whole text instead of appending, then moves the caret to the end and
        /// scrolls to it so the newest lines stay visible.
        /// </summary>
        private void UpdateLog()
        {
            txtLog.Text = Logger.DefaultLog;
            txtLog.SelectionStart = txtLog.Text.Length;
            txtLog.ScrollToCaret();
        }
    }
}
