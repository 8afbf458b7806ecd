namespace TubeBox {
  partial class frmSplash {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSplash));
      this.pbDownload = new System.Windows.Forms.ProgressBar();
      this.pbMammoth = new System.Windows.Forms.PictureBox();
      this.pbLogo = new System.Windows.Forms.PictureBox();
      this.lblStatus = new System.Windows.Forms.Label();
      this.pOutline = new System.Windows.Forms.Panel();
      ((System.ComponentModel.ISupportInitialize)(this.pbMammoth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
      this.pOutline.SuspendLayout();
      this.SuspendLayout();
      // 
      // pbDownload
      // 
      this.pbDownload.Location = new System.Drawing.Point(4, 114);
      this.pbDownload.Name = "pbDownload";
      this.pbDownload.Size = new System.Drawing.Size(346, 23);
      this.pbDownload.TabIndex = 0;
      // 
      // pbMammoth
      // 
      this.pbMammoth.Image = global::TubeBox.Properties.Resources.IMG90_MAMMOTH_HAPPY;
      this.pbMammoth.Location = new System.Drawing.Point(4, 3);
      this.pbMammoth.Name = "pbMammoth";
      this.pbMammoth.Size = new System.Drawing.Size(90, 90);
      this.pbMammoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbMammoth.TabIndex = 1;
      this.pbMammoth.TabStop = false;
      // 
      // pbLogo
      // 
      this.pbLogo.Image = global::TubeBox.Properties.Resources.LOGO_TUBEBOX;
      this.pbLogo.Location = new System.Drawing.Point(100, 3);
      this.pbLogo.Name = "pbLogo";
      this.pbLogo.Size = new System.Drawing.Size(250, 90);
      this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pbLogo.TabIndex = 2;
      this.pbLogo.TabStop = false;
      // 
      // lblStatus
      // 
      this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStatus.Location = new System.Drawing.Point(1, 98);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(348, 23);
      this.lblStatus.TabIndex = 3;
      this.lblStatus.Text = "#lblStatus#";
      // 
      // pOutline
      // 
      this.pOutline.BackColor = System.Drawing.Color.White;
      this.pOutline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pOutline.Controls.Add(this.pbLogo);
      this.pOutline.Controls.Add(this.pbMammoth);
      this.pOutline.Controls.Add(this.pbDownload);
      this.pOutline.Controls.Add(this.lblStatus);
      this.pOutline.Location = new System.Drawing.Point(4, 4);
      this.pOutline.Name = "pOutline";
      this.pOutline.Size = new System.Drawing.Size(357, 143);
      this.pOutline.TabIndex = 4;
      // 
      // frmSplash
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(230)))), ((int)(((byte)(247)))));
      this.ClientSize = new System.Drawing.Size(365, 151);
      this.Controls.Add(this.pOutline);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmSplash";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "TubeBox!";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSplash_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pbMammoth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
      this.pOutline.ResumeLayout(false);
      this.pOutline.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ProgressBar pbDownload;
    private System.Windows.Forms.PictureBox pbMammoth;
    private System.Windows.Forms.PictureBox pbLogo;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Panel pOutline;
  }
}
