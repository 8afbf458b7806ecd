namespace TubeBox
{
    partial class frmErrorReporter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmErrorReporter));
            this.llEmail = new System.Windows.Forms.LinkLabel();
            this.lblErrorReporter = new System.Windows.Forms.Label();
            this.cmbOK = new System.Windows.Forms.Button();
            this.txtError = new System.Windows.Forms.TextBox();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pbMammoth = new System.Windows.Forms.PictureBox();
            this.llHomepage = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMammoth)).BeginInit();
            this.SuspendLayout();
            // 
            // llEmail
            // 
            this.llEmail.AutoSize = true;
            this.llEmail.Location = new System.Drawing.Point(6, 511);
            this.llEmail.Name = "llEmail";
            this.llEmail.Size = new System.Drawing.Size(93, 13);
            this.llEmail.TabIndex = 0;
            this.llEmail.TabStop = true;
            this.llEmail.Text = "support@videoloader.example";
            this.llEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // lblErrorReporter
            // 
            this.lblErrorReporter.BackColor = System.Drawing.Color.Red;
            this.lblErrorReporter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblErrorReporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorReporter.Location = new System.Drawing.Point(7, 100);
            this.lblErrorReporter.Name = "lblErrorReporter";
            this.lblErrorReporter.Size = new System.Drawing.Size(547, 82);
            this.lblErrorReporter.TabIndex = 1;
            this.lblErrorReporter.Text = "#lblErrorReporter#\r\n";
            // 
            // cmbOK
            // 
            this.cmbOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbOK.Location = new System.Drawing.Point(140, 505);
            this.cmbOK.Name = "cmbOK";
            this.cmbOK.Size = new System.Drawing.Size(414, 42);
            this.cmbOK.TabIndex = 2;
            this.cmbOK.Text = "#cmbOK#";
            this.cmbOK.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbOK.UseVisualStyleBackColor = true;
            this.cmbOK.Click += new System.EventHandler(this.cmbOK_Click);
            // 
            // txtError
            // 
            this.txtError.Font = new System.Drawing.Font("Lucida Sans Unicode", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtError.Location = new System.Drawing.Point(7, 188);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtError.Size = new System.Drawing.Size(547, 311);
            this.txtError.TabIndex = 3;
            this.txtError.WordWrap = false;
            // 
            // pbLogo
            // 
            this.pbLogo.Image = global::TubeBox.Properties.Resources.LOGO_TUBEBOX;
            this.pbLogo.Location = new System.Drawing.Point(103, 7);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(250, 90);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLogo.TabIndex = 5;
            this.pbLogo.TabStop = false;
            // 
            // pbMammoth
            // 
            this.pbMammoth.Image = global::TubeBox.Properties.Resources.IMG90_MAMMOTH_BACK;
            this.pbMammoth.Location = new System.Drawing.Point(7, 7);
            this.pbMammoth.Name = "pbMammoth";
            this.pbMammoth.Size = new System.Drawing.Size(90, 90);
            this.pbMammoth.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbMammoth.TabIndex = 4;
            this.pbMammoth.TabStop = false;
            // 
            // llHomepage
            // 
            this.llHomepage.AutoSize = true;
            this.llHomepage.Location = new System.Drawing.Point(6, 529);
            this.llHomepage.Name = "llHomepage";
            this.llHomepage.Size = new System.Drawing.Size(121, 13);
            this.llHomepage.TabIndex = 6;
            this.llHomepage.TabStop = true;
            this.llHomepage.Text = "http://www.videoloader.example";
            this.llHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // frmErrorReporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(562, 553);
            this.Controls.Add(this.llHomepage);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.pbMammoth);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.cmbOK);
            this.Controls.Add(this.lblErrorReporter);
            this.Controls.Add(this.llEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmErrorReporter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "#frmErrorReporter#";
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMammoth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel llEmail;
        private System.Windows.Forms.Label lblErrorReporter;
        private System.Windows.Forms.Button cmbOK;
        private System.Windows.Forms.TextBox txtError;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.PictureBox pbMammoth;
        private System.Windows.Forms.LinkLabel llHomepage;
    }
}
