using System;
using System.Windows.Forms;
namespace TubeBox
{
    partial class frmCollecter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dgvCollecter;
        private System.Windows.Forms.BindingSource bsEntries;
        private System.Windows.Forms.BindingSource bsConversionTypes;
        private System.Windows.Forms.Button cmbStartBatchDownload;
        private System.Windows.Forms.Button cmbCancel;
        private Button cmbAddLinks;
        private Button cmbLoadTBC;
        private Button cmbSaveTBC;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private Label lblMammothHelp;
        private PictureBox pbMammothHelp;
        private ComboBox cmbConversionType;
        private Label lblConvertTo;
        private DataGridViewTextBoxColumn dgvTbCollecterProvider;
        private DataGridViewTextBoxColumn dgvTbCollecterTitle;
        private DataGridViewTextBoxColumn dgvTbCollecterRuntime;
        private DataGridViewTextBoxColumn gdvTbCollecterID;
        private ContextMenuStrip ctxCollecter;
        private ToolStripMenuItem tsmiClear;
        private ToolStripMenuItem tsmiClearAll;
        private ToolStripMenuItem tsmiAddLinks;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCollecter));
            this.dgvCollecter = new System.Windows.Forms.DataGridView();
            this.dgvTbCollecterProvider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTbCollecterTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvTbCollecterRuntime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gdvTbCollecterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctxCollecter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddLinks = new System.Windows.Forms.ToolStripMenuItem();
            this.bsEntries = new System.Windows.Forms.BindingSource(this.components);
            this.bsConversionTypes = new System.Windows.Forms.BindingSource(this.components);
            this.cmbStartBatchDownload = new System.Windows.Forms.Button();
            this.cmbCancel = new System.Windows.Forms.Button();
            this.cmbAddLinks = new System.Windows.Forms.Button();
            this.cmbLoadTBC = new System.Windows.Forms.Button();
            this.cmbSaveTBC = new System.Windows.Forms.Button();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.lblMammothHelp = new System.Windows.Forms.Label();
            this.pbMammothHelp = new System.Windows.Forms.PictureBox();
            this.cmbConversionType = new System.Windows.Forms.ComboBox();
            this.lblConvertTo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollecter)).BeginInit();
            this.ctxCollecter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsEntries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsConversionTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMammothHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCollecter
            // 
            this.dgvCollecter.AllowUserToAddRows = false;
            this.dgvCollecter.AutoGenerateColumns = false;
            this.dgvCollecter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCollecter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvTbCollecterProvider,
            this.dgvTbCollecterTitle,
            this.dgvTbCollecterRuntime,
            this.gdvTbCollecterID});
            this.dgvCollecter.ContextMenuStrip = this.ctxCollecter;
            this.dgvCollecter.DataSource = this.bsEntries;
            this.dgvCollecter.Location = new System.Drawing.Point(226, 11);
            this.dgvCollecter.Name = "dgvCollecter";
            this.dgvCollecter.Size = new System.Drawing.Size(576, 350);
            this.dgvCollecter.TabIndex = 0;
            this.dgvCollecter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.dgvCollecter.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvCollecter_DataError);
            // 
            // dgvTbCollecterProvider
            // 
            this.dgvTbCollecterProvider.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dgvTbCollecterProvider.DataPropertyName = "Provider";
            this.dgvTbCollecterProvider.HeaderText = "Provider";
            this.dgvTbCollecterProvider.Name = "dgvTbCollecterProvider";
            this.dgvTbCollecterProvider.ReadOnly = true;
            this.dgvTbCollecterProvider.Width = 71;
            // 
            // dgvTbCollecterTitle
            // 
            this.dgvTbCollecterTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTbCollecterTitle.DataPropertyName = "Title";
            this.dgvTbCollecterTitle.HeaderText = "Title";
            this.dgvTbCollecterTitle.Name = "dgvTbCollecterTitle";
            // 
            // dgvTbCollecterRuntime
            // 
            this.dgvTbCollecterRuntime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvTbCollecterRuntime.DataPropertyName = "Duration";
            this.dgvTbCollecterRuntime.HeaderText = "Duration";
            this.dgvTbCollecterRuntime.Name = "dgvTbCollecterRuntime";
            this.dgvTbCollecterRuntime.ReadOnly = true;
            this.dgvTbCollecterRuntime.Width = 71;
            // 
            // gdvTbCollecterID
            // 
            this.gdvTbCollecterID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.gdvTbCollecterID.DataPropertyName = "ID";
            this.gdvTbCollecterID.HeaderText = "ID";
            this.gdvTbCollecterID.Name = "gdvTbCollecterID";
            this.gdvTbCollecterID.ReadOnly = true;
            this.gdvTbCollecterID.Width = 43;
            // 
            // ctxCollecter
            // 
            this.ctxCollecter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiClear,
            this.tsmiClearAll,
            this.tsmiAddLinks});
            this.ctxCollecter.Name = "ctxCollecter";
            this.ctxCollecter.Size = new System.Drawing.Size(169, 70);
            // 
            // tsmiClear
            // 
            this.tsmiClear.Name = "tsmiClear";
            this.tsmiClear.Size = new System.Drawing.Size(168, 22);
            this.tsmiClear.Text = "#tsmiClear#";
            this.tsmiClear.Click += new System.EventHandler(this.tsmiClear_Click);
            // 
            // tsmiClearAll
            // 
            this.tsmiClearAll.Name = "tsmiClearAll";
            this.tsmiClearAll.Size = new System.Drawing.Size(168, 22);
            this.tsmiClearAll.Text = "#tsmiClearAll#";
            this.tsmiClearAll.Click += new System.EventHandler(this.tsmiClearAll_Click);
            // 
            // tsmiAddLinks
            // 
            this.tsmiAddLinks.Name = "tsmiAddLinks";
            this.tsmiAddLinks.Size = new System.Drawing.Size(168, 22);
            this.tsmiAddLinks.Text = "#tsmiAddEntries#";
            this.tsmiAddLinks.Click += new System.EventHandler(this.cmbAddLinks_Click);
            // 
            // bsEntries
            // 
            this.bsEntries.DataSource = typeof(TubeBox.Entry);
            // 
            // cmbStartBatchDownload
            // 
            this.cmbStartBatchDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbStartBatchDownload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbStartBatchDownload.Location = new System.Drawing.Point(12, 274);
            this.cmbStartBatchDownload.Name = "cmbStartBatchDownload";
            this.cmbStartBatchDownload.Size = new System.Drawing.Size(208, 40);
            this.cmbStartBatchDownload.TabIndex = 1;
            this.cmbStartBatchDownload.Text = "#cmbStartBatchDownload#";
            this.cmbStartBatchDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbStartBatchDownload.UseVisualStyleBackColor = true;
            this.cmbStartBatchDownload.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbStartBatchDownload.Click += new System.EventHandler(this.cmbStartBatchDownload_Click);
            // 
            // cmbCancel
            // 
            this.cmbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.Location = new System.Drawing.Point(12, 320);
            this.cmbCancel.Name = "cmbCancel";
            this.cmbCancel.Size = new System.Drawing.Size(208, 40);
            this.cmbCancel.TabIndex = 2;
            this.cmbCancel.Text = "#cmbCancel#";
            this.cmbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbCancel.UseVisualStyleBackColor = true;
            this.cmbCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbCancel.Click += new System.EventHandler(this.cmbCancel_Click);
            // 
            // cmbAddLinks
            // 
            this.cmbAddLinks.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbAddLinks.Location = new System.Drawing.Point(12, 11);
            this.cmbAddLinks.Name = "cmbAddLinks";
            this.cmbAddLinks.Size = new System.Drawing.Size(208, 40);
            this.cmbAddLinks.TabIndex = 3;
            this.cmbAddLinks.Text = "#cmbAddLinks#";
            this.cmbAddLinks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbAddLinks.UseVisualStyleBackColor = true;
            this.cmbAddLinks.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbAddLinks.Click += new System.EventHandler(this.cmbAddLinks_Click);
            // 
            // cmbLoadTBC
            // 
            this.cmbLoadTBC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbLoadTBC.Location = new System.Drawing.Point(12, 57);
            this.cmbLoadTBC.Name = "cmbLoadTBC";
            this.cmbLoadTBC.Size = new System.Drawing.Size(208, 40);
            this.cmbLoadTBC.TabIndex = 4;
            this.cmbLoadTBC.Text = "#cmbLoadTBC#";
            this.cmbLoadTBC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbLoadTBC.UseVisualStyleBackColor = true;
            this.cmbLoadTBC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbLoadTBC.Click += new System.EventHandler(this.cmbOpenTBC_Click);
            // 
            // cmbSaveTBC
            // 
            this.cmbSaveTBC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbSaveTBC.Location = new System.Drawing.Point(12, 103);
            this.cmbSaveTBC.Name = "cmbSaveTBC";
            this.cmbSaveTBC.Size = new System.Drawing.Size(208, 40);
            this.cmbSaveTBC.TabIndex = 5;
            this.cmbSaveTBC.Text = "#cmbSaveTBC#";
            this.cmbSaveTBC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmbSaveTBC.UseVisualStyleBackColor = true;
            this.cmbSaveTBC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbSaveTBC.Click += new System.EventHandler(this.cmbSaveTBC_Click);
            // 
            // dlgOpen
            // 
            this.dlgOpen.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOpen_FileOk);
            // 
            // dlgSave
            // 
            this.dlgSave.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgSave_FileOk);
            // 
            // lblMammothHelp
            // 
            this.lblMammothHelp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(180)))), ((int)(((byte)(227)))));
            this.lblMammothHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMammothHelp.Location = new System.Drawing.Point(818, 21);
            this.lblMammothHelp.Name = "lblMammothHelp";
            this.lblMammothHelp.Size = new System.Drawing.Size(131, 152);
            this.lblMammothHelp.TabIndex = 9;
            this.lblMammothHelp.Text = "#lblMammothHelp#";
            // 
            // pbMammothHelp
            // 
            this.pbMammothHelp.Image = global::TubeBox.Properties.Resources.MAMMOTH_INFO;
            this.pbMammothHelp.Location = new System.Drawing.Point(808, 11);
            this.pbMammothHelp.Name = "pbMammothHelp";
            this.pbMammothHelp.Size = new System.Drawing.Size(158, 350);
            this.pbMammothHelp.TabIndex = 8;
            this.pbMammothHelp.TabStop = false;
            // 
            // cmbConversionType
            // 
            this.cmbConversionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConversionType.FormattingEnabled = true;
            this.cmbConversionType.Location = new System.Drawing.Point(12, 247);
            this.cmbConversionType.Name = "cmbConversionType";
            this.cmbConversionType.Size = new System.Drawing.Size(208, 21);
            this.cmbConversionType.TabIndex = 11;
            this.cmbConversionType.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            this.cmbConversionType.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cmbConversionType_Format);
            // 
            // lblConvertTo
            // 
            this.lblConvertTo.AutoSize = true;
            this.lblConvertTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConvertTo.Location = new System.Drawing.Point(12, 231);
            this.lblConvertTo.Name = "lblConvertTo";
            this.lblConvertTo.Size = new System.Drawing.Size(95, 13);
            this.lblConvertTo.TabIndex = 12;
            this.lblConvertTo.Text = "#lblConvertTo#";
            this.lblConvertTo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Help_MouseMove);
            // 
            // frmCollecter
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(973, 372);
            this.Controls.Add(this.cmbConversionType);
            this.Controls.Add(this.lblConvertTo);
            this.Controls.Add(this.lblMammothHelp);
            this.Controls.Add(this.pbMammothHelp);
            this.Controls.Add(this.cmbAddLinks);
            this.Controls.Add(this.cmbSaveTBC);
            this.Controls.Add(this.cmbCancel);
            this.Controls.Add(this.cmbLoadTBC);
            this.Controls.Add(this.dgvCollecter);
            this.Controls.Add(this.cmbStartBatchDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCollecter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "#frmCollecter#";
            this.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCollecter)).EndInit();
            this.ctxCollecter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsEntries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsConversionTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMammothHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
