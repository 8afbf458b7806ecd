namespace TubeBox {
  partial class frmPreview {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.wbrPreview = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // wbrPreview
      // 
      this.wbrPreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wbrPreview.IsWebBrowserContextMenuEnabled = false;
      this.wbrPreview.Location = new System.Drawing.Point(0, 0);
      this.wbrPreview.MinimumSize = new System.Drawing.Size(20, 20);
      this.wbrPreview.Name = "wbrPreview";
      this.wbrPreview.ScriptErrorsSuppressed = true;
      this.wbrPreview.ScrollBarsEnabled = false;
      this.wbrPreview.Size = new System.Drawing.Size(288, 262);
      this.wbrPreview.TabIndex = 0;
      this.wbrPreview.WebBrowserShortcutsEnabled = false;
      // 
      // frmPreview
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(288, 262);
      this.Controls.Add(this.wbrPreview);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "frmPreview";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "#frmPreview#";
      this.Resize += new System.EventHandler(this.frmPreview_Resize);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.WebBrowser wbrPreview;



  }
}
