using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MT.WindowsUI.NavigationPane;
using TubeBox.Language;
using TubeBox.Properties;

namespace TubeBox.Forms
{
    public partial class frmMain
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.pSearch = new Panel();
            this.lblCurrentPage = new Label();
            this.cmbNextPage = new Button();
            this.lblSearchPage = new Label();
            this.cmbPrevPage = new Button();
            this.cmbProvider = new ComboBox();
            this.lblProvider = new Label();
            this.txtSearch = new TextBox();
            this.lblSearch = new Label();
            this.cmbDownload = new Button();
            this.cmbStartSearch = new Button();
            this.cmbPreview = new Button();
            this.cmbTBCBrowser = new Button();
            this.bsSearch = new BindingSource(this.components);
            this.bsDownload = new BindingSource(this.components);
            this.pDownload = new Panel();
            this.cmbCollecter = new Button();
            this.cmbOpenDownloadFolder = new Button();
            this.cmbCleanUp = new Button();
            this.cmbCancelDownload = new Button();
            this.dgvSearch = new DataGridView();
            this.ctxSelectDownloadType = new ContextMenuStrip(this.components);
            this.dgvDownload = new DataGridView();
            this.ctxDownload = new ContextMenuStrip(this.components);
            this.tsmiCancelDownload = new ToolStripMenuItem();
            this.tsmiCleanUp = new ToolStripMenuItem();
            this.tsmiCopyDownloadUrl = new ToolStripMenuItem();
            this.tsmiCopyWatchUrl = new ToolStripMenuItem();
            this.tsmiRestartEntry = new ToolStripMenuItem();
            this.dgvTbSearchTitle = new DataGridViewTextBoxColumn();
            this.dgvTbSearchDescription = new DataGridViewTextBoxColumn();
            this.dgvTbSearchRuntime = new DataGridViewTextBoxColumn();
            this.dgvTbSearchRating = new DataGridViewTextBoxColumn();
            this.dgvTbSearchProvider = new DataGridViewTextBoxColumn();
            this.dgvTbSearchId = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadTitle = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadProvider = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadCType = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadStatus = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadProgressPercent = new DataGridViewProgressColumn();
            this.dgvTbDownloadSpeed = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadProgressSize = new DataGridViewTextBoxColumn();
            this.dgvTbDownloadId = new DataGridViewTextBoxColumn();
            this.pMammothHelp = new Panel();
            this.lblMammothHelp = new Label();
            this.pbMammothHelp = new PictureBox();
            this.ctxSelectConversionType = new ContextMenuStrip(this.components);
            this.fbDialog = new FolderBrowserDialog();
            this.sStrip = new StatusStrip();
            this.tsslInfo = new ToolStripStatusLabel();
            this.tspbProgress = new ToolStripProgressBar();
            this.tmrAdsRefresh = new System.Windows.Forms.Timer(this.components);
            this.pInfo = new Panel();
            this.llEmail = new LinkLabel();
            this.llHomepage = new LinkLabel();
            this.pScroller = new Panel();
            this.lblScroller = new Label();
            this.pbInfoLogo = new PictureBox();
            this.tmrScroller = new System.Windows.Forms.Timer(this.components);
            this.wbrAds = new WebBrowser();
            this.pFancyEntry = new Panel();
            this.lblFEDescription = new Label();
            this.lblFERuntime = new Label();
            this.pbFEThumb = new PictureBox();
            this.pbFEClock = new PictureBox();
            this.lblFETitle = new Label();
            this.pOptions = new Panel();
            this.chkEmbPreview = new CheckBox();
            this.cmbShowLog = new Button();
            this.lblBitrate = new Label();
            this.rbtnBrHigh = new RadioButton();
            this.rbtnBrMid = new RadioButton();
            this.rbtnBrLow = new RadioButton();
            this.nudSimultConversions = new NumericUpDown();
            this.cmbLanguage = new ComboBox();
            this.lblMaxSimultConversions = new Label();
            this.lblDownloadFolder = new Label();
            this.lblLanguage = new Label();
            this.lblAudioBoost = new Label();
            this.nudSimultDownloads = new NumericUpDown();
            this.cmbLock = new Button();
            this.txtDownloadFolder = new TextBox();
            this.chkPornMode = new CheckBox();
            this.nudAudioBoost = new NumericUpDown();
            this.cmbChangeDownloadFolder = new Button();
            this.cmbClearHistory = new Button();
            this.lblMaxSimultDownloads = new Label();
            this.cmbInstallFlash = new Button();
            this.txtPassword = new TextBox();
            this.lblPassword = new Label();
            this.chkShutdownOnComplete = new CheckBox();
            this.wbrContainer = new WebBrowser();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.pSearch.SuspendLayout();
            this.pDownload.SuspendLayout();
            ((ISupportInitialize)(this.dgvSearch)).BeginInit();
            ((ISupportInitialize)(this.bsSearch)).BeginInit();
            ((ISupportInitialize)(this.dgvDownload)).BeginInit();
            this.ctxDownload.SuspendLayout();
            ((ISupportInitialize)(this.bsDownload)).BeginInit();
            this.pMammothHelp.SuspendLayout();
            ((ISupportInitialize)(this.pbMammothHelp)).BeginInit();
            this.sStrip.SuspendLayout();
            this.pInfo.SuspendLayout();
            this.pScroller.SuspendLayout();
            ((ISupportInitialize)(this.pbInfoLogo)).BeginInit();
            this.pFancyEntry.SuspendLayout();
            ((ISupportInitialize)(this.pbFEThumb)).BeginInit();
            ((ISupportInitialize)(this.pbFEClock)).BeginInit();
            this.pOptions.SuspendLayout();
            ((ISupportInitialize)(this.nudSimultConversions)).BeginInit();
            ((ISupportInitialize)(this.nudSimultDownloads)).BeginInit();
            ((ISupportInitialize)(this.nudAudioBoost)).BeginInit();
            this.SuspendLayout();
            // 
            // pSearch
            // 
            this.pSearch.BackColor = Color.White;
            this.pSearch.Controls.Add(this.lblCurrentPage);
            this.pSearch.Controls.Add(this.cmbNextPage);
            this.pSearch.Controls.Add(this.lblSearchPage);
            this.pSearch.Controls.Add(this.cmbPrevPage);
            this.pSearch.Controls.Add(this.cmbProvider);
            this.pSearch.Controls.Add(this.lblProvider);
            this.pSearch.Controls.Add(this.txtSearch);
            this.pSearch.Controls.Add(this.lblSearch);
            this.pSearch.Controls.Add(this.cmbDownload);
            this.pSearch.Controls.Add(this.cmbStartSearch);
            this.pSearch.Controls.Add(this.cmbPreview);
            this.pSearch.Location = new Point(444, 12);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new Size(210, 358);
            this.pSearch.TabIndex = 2;
            // 
            // lblCurrentPage
            // 
            this.lblCurrentPage.AutoSize = true;
            this.lblCurrentPage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.lblCurrentPage.Location = new Point(101, 254);
            this.lblCurrentPage.Name = "lblCurrentPage";
            this.lblCurrentPage.Size = new Size(15, 13);
            this.lblCurrentPage.TabIndex = 10;
            this.lblCurrentPage.Text = "#";
            // 
            // cmbNextPage
            // 
            this.cmbNextPage.Location = new Point(159, 230);
            this.cmbNextPage.Name = "cmbNextPage";
            this.cmbNextPage.Size = new Size(45, 40);
            this.cmbNextPage.TabIndex = 9;
            this.cmbNextPage.UseVisualStyleBackColor = true;
            this.cmbNextPage.Click += new EventHandler(this.cmbNextPage_Click);
            // 
            // lblSearchPage
            // 
            this.lblSearchPage.Location = new Point(58, 234);
            this.lblSearchPage.Name = "lblSearchPage";
            this.lblSearchPage.Size = new Size(95, 20);
            this.lblSearchPage.TabIndex = 7;
            this.lblSearchPage.Text = "#lblSearchPage#";
            this.lblSearchPage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmbPrevPage
            // 
            this.cmbPrevPage.Location = new Point(6, 230);
            this.cmbPrevPage.Name = "cmbPrevPage";
            this.cmbPrevPage.Size = new Size(46, 40);
            this.cmbPrevPage.TabIndex = 8;
            this.cmbPrevPage.UseVisualStyleBackColor = true;
            this.cmbPrevPage.Click += new EventHandler(this.cmbPrevPage_Click);
            // 
            // cmbProvider
            // 
            this.cmbProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProvider.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.cmbProvider.FormattingEnabled = true;
            this.cmbProvider.Location = new Point(6, 65);
            this.cmbProvider.Name = "cmbProvider";
            this.cmbProvider.Size = new Size(198, 21);
            this.cmbProvider.TabIndex = 4;
            // 
            // lblProvider
            // 
            this.lblProvider.AutoSize = true;
            this.lblProvider.Location = new Point(3, 49);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Size = new Size(70, 13);
            this.lblProvider.TabIndex = 3;
            this.lblProvider.Text = "#lblProvider#";
            // 
            // txtSearch
            // 
            this.txtSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.txtSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtSearch.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.txtSearch.Location = new Point(6, 26);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(198, 20);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyDown += new KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new Point(3, 10);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new Size(65, 13);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "#lblSearch#";
            // 
            // cmbDownload
            // 
            this.cmbDownload.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbDownload.Location = new Point(6, 184);
            this.cmbDownload.Name = "cmbDownload";
            this.cmbDownload.Size = new Size(198, 40);
            this.cmbDownload.TabIndex = 6;
            this.cmbDownload.Text = "#cmbDownload#";
            this.cmbDownload.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbDownload.UseVisualStyleBackColor = true;
            this.cmbDownload.Click += new EventHandler(this.cmbDownload_Click);
            // 
            // cmbStartSearch
            // 
            this.cmbStartSearch.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbStartSearch.Location = new Point(6, 92);
            this.cmbStartSearch.Name = "cmbStartSearch";
            this.cmbStartSearch.Size = new Size(198, 40);
            this.cmbStartSearch.TabIndex = 0;
            this.cmbStartSearch.Text = "#cmbSearch#";
            this.cmbStartSearch.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbStartSearch.UseVisualStyleBackColor = true;
            this.cmbStartSearch.Click += new EventHandler(this.cmbStartSearch_Click);
            // 
            // cmbPreview
            // 
            this.cmbPreview.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbPreview.Location = new Point(6, 138);
            this.cmbPreview.Name = "cmbPreview";
            this.cmbPreview.Size = new Size(198, 40);
            this.cmbPreview.TabIndex = 5;
            this.cmbPreview.Text = "#cmbPreview#";
            this.cmbPreview.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbPreview.UseVisualStyleBackColor = true;
            this.cmbPreview.Click += new EventHandler(this.cmbPreview_Click);
            // 
            // cmbTBCBrowser
            // 
            this.cmbTBCBrowser.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbTBCBrowser.Location = new Point(6, 193);
            this.cmbTBCBrowser.Name = "cmbTBCBrowser";
            this.cmbTBCBrowser.Size = new Size(198, 40);
            this.cmbTBCBrowser.TabIndex = 11;
            this.cmbTBCBrowser.Text = "#cmbTBCBrowser#";
            this.cmbTBCBrowser.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbTBCBrowser.UseVisualStyleBackColor = true;
            this.cmbTBCBrowser.Click += new EventHandler(this.cmbTBCBrowse_Click);
            // 
            // pDownload
            // 
            this.pDownload.BackColor = Color.White;
            this.pDownload.Controls.Add(this.cmbTBCBrowser);
            this.pDownload.Controls.Add(this.cmbCollecter);
            this.pDownload.Controls.Add(this.cmbOpenDownloadFolder);
            this.pDownload.Controls.Add(this.cmbCleanUp);
            this.pDownload.Controls.Add(this.cmbCancelDownload);
            this.pDownload.Location = new Point(11, 376);
            this.pDownload.Name = "pDownload";
            this.pDownload.Size = new Size(210, 298);
            this.pDownload.TabIndex = 3;
            this.pDownload.Visible = false;
            // 
            // cmbCollecter
            // 
            this.cmbCollecter.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbCollecter.Location = new Point(6, 145);
            this.cmbCollecter.Name = "cmbCollecter";
            this.cmbCollecter.Size = new Size(198, 40);
            this.cmbCollecter.TabIndex = 12;
            this.cmbCollecter.Text = "#cmbCollecter#";
            this.cmbCollecter.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbCollecter.UseVisualStyleBackColor = true;
            this.cmbCollecter.Click += new EventHandler(this.cmbCollecter_Click);
            // 
            // cmbOpenDownloadFolder
            // 
            this.cmbOpenDownloadFolder.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbOpenDownloadFolder.Location = new Point(6, 100);
            this.cmbOpenDownloadFolder.Name = "cmbOpenDownloadFolder";
            this.cmbOpenDownloadFolder.Size = new Size(198, 40);
            this.cmbOpenDownloadFolder.TabIndex = 6;
            this.cmbOpenDownloadFolder.Text = "#cmbOpenDownloadFolder#";
            this.cmbOpenDownloadFolder.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbOpenDownloadFolder.UseVisualStyleBackColor = true;
            this.cmbOpenDownloadFolder.Click += new EventHandler(this.cmbOpenDownloadFolder_Click);
            // 
            // cmbCleanUp
            // 
            this.cmbCleanUp.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbCleanUp.Location = new Point(6, 54);
            this.cmbCleanUp.Name = "cmbCleanUp";
            this.cmbCleanUp.Size = new Size(198, 40);
            this.cmbCleanUp.TabIndex = 1;
            this.cmbCleanUp.Text = "#cmbCleanUp#";
            this.cmbCleanUp.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbCleanUp.UseVisualStyleBackColor = true;
            this.cmbCleanUp.Click += new EventHandler(this.CleanUp_Click);
            // 
            // cmbCancelDownload
            // 
            this.cmbCancelDownload.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbCancelDownload.Location = new Point(6, 8);
            this.cmbCancelDownload.Name = "cmbCancelDownload";
            this.cmbCancelDownload.Size = new Size(198, 40);
            this.cmbCancelDownload.TabIndex = 1;
            this.cmbCancelDownload.Text = "#cmbCancelDownload#";
            this.cmbCancelDownload.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbCancelDownload.UseVisualStyleBackColor = true;
            this.cmbCancelDownload.Click += new EventHandler(this.CancelDownload_Click);
            // 
            // dgvSearch
            // 
            this.dgvSearch.AllowUserToAddRows = false;
            this.dgvSearch.AllowUserToDeleteRows = false;
            this.dgvSearch.AllowUserToResizeRows = false;
            this.dgvSearch.AutoGenerateColumns = false;
            this.dgvSearch.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSearch.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvTbSearchTitle,
            this.dgvTbSearchDescription,
            this.dgvTbSearchRuntime,
            this.dgvTbSearchRating,
            this.dgvTbSearchProvider,
            this.dgvTbSearchId});
            this.dgvSearch.ContextMenuStrip = this.ctxSelectDownloadType;
            this.dgvSearch.DataSource = this.bsSearch;
            this.dgvSearch.Location = new Point(227, 397);
            this.dgvSearch.Name = "dgvSearch";
            this.dgvSearch.ReadOnly = true;
            this.dgvSearch.RowHeadersVisible = false;
            this.dgvSearch.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvSearch.ShowCellToolTips = false;
            this.dgvSearch.Size = new Size(501, 63);
            this.dgvSearch.TabIndex = 4;
            this.dgvSearch.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvSearch_CellFormatting);
            this.dgvSearch.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.dgvSearch_CellMouseDoubleClick);
            this.dgvSearch.DataError += new DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.dgvSearch.SelectionChanged += new EventHandler(this.dgvSearch_SelectionChanged);
            // 
            // ctxSelectDownloadType
            // 
            this.ctxSelectDownloadType.Name = "ctxDownload";
            this.ctxSelectDownloadType.Size = new Size(61, 4);
            // 
            // dgvDownload
            // 
            this.dgvDownload.AllowUserToAddRows = false;
            this.dgvDownload.AllowUserToDeleteRows = false;
            this.dgvDownload.AllowUserToResizeRows = false;
            this.dgvDownload.AutoGenerateColumns = false;
            this.dgvDownload.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownload.Columns.AddRange(new DataGridViewColumn[] {
            this.dgvTbDownloadTitle,
            this.dgvTbDownloadProvider,
            this.dgvTbDownloadCType,
            this.dgvTbDownloadStatus,
            this.dgvTbDownloadProgressPercent,
            this.dgvTbDownloadSpeed,
            this.dgvTbDownloadProgressSize,
            this.dgvTbDownloadId});
            this.dgvDownload.ContextMenuStrip = this.ctxDownload;
            this.dgvDownload.DataSource = this.bsDownload;
            this.dgvDownload.Location = new Point(227, 466);
            this.dgvDownload.Name = "dgvDownload";
            this.dgvDownload.ReadOnly = true;
            this.dgvDownload.RowHeadersVisible = false;
            this.dgvDownload.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvDownload.Size = new Size(501, 63);
            this.dgvDownload.TabIndex = 5;
            this.dgvDownload.Visible = false;
            this.dgvDownload.CellMouseDown += new DataGridViewCellMouseEventHandler(this.dgvDownload_CellMouseDown);
            this.dgvDownload.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvDownload_CellFormatting);
            this.dgvDownload.DataError += new DataGridViewDataErrorEventHandler(this.dgv_DataError);
            // 
            // ctxDownload
            // 
            this.ctxDownload.Items.AddRange(new ToolStripItem[] {
            this.tsmiCancelDownload,
            this.tsmiCleanUp,
            this.tsmiCopyDownloadUrl,
            this.tsmiCopyWatchUrl,
            this.tsmiRestartEntry});
            this.ctxDownload.Name = "ctxDownload";
            this.ctxDownload.Size = new Size(209, 114);
            // 
            // tsmiCancelDownload
            // 
            this.tsmiCancelDownload.Name = "tsmiCancelDownload";
            this.tsmiCancelDownload.Size = new Size(208, 22);
            this.tsmiCancelDownload.Text = "#tsmiCancelDownload#";
            this.tsmiCancelDownload.Click += new EventHandler(this.CancelDownload_Click);
            // 
            // tsmiCleanUp
            // 
            this.tsmiCleanUp.Name = "tsmiCleanUp";
            this.tsmiCleanUp.Size = new Size(208, 22);
            this.tsmiCleanUp.Text = "#tsmiCleanUp#";
            this.tsmiCleanUp.Click += new EventHandler(this.CleanUp_Click);
            // 
            // tsmiCopyDownloadUrl
            // 
            this.tsmiCopyDownloadUrl.Name = "tsmiCopyDownloadUrl";
            this.tsmiCopyDownloadUrl.Size = new Size(208, 22);
            this.tsmiCopyDownloadUrl.Text = "#tsmiCopyDownloadUrl#";
            this.tsmiCopyDownloadUrl.Click += new EventHandler(this.tsmiCopyDownloadUrl_Click);
            // 
            // tsmiCopyWatchUrl
            // 
            this.tsmiCopyWatchUrl.Name = "tsmiCopyWatchUrl";
            this.tsmiCopyWatchUrl.Size = new Size(208, 22);
            this.tsmiCopyWatchUrl.Text = "#tsmiCopyWatchUrl#";
            this.tsmiCopyWatchUrl.Click += new EventHandler(this.tsmiCopyWatchUrl_Click);
            // 
            // tsmiRestartEntry
            // 
            this.tsmiRestartEntry.Name = "tsmiRestartEntry";
            this.tsmiRestartEntry.Size = new Size(208, 22);
            this.tsmiRestartEntry.Text = "#tsmiRestartEntry#";
            this.tsmiRestartEntry.Click += new EventHandler(this.tsmiRestartEntry_Click);
            // 
            // dgvTbSearchTitle
            // 
            this.dgvTbSearchTitle.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTbSearchTitle.DataPropertyName = "Title";
            this.dgvTbSearchTitle.HeaderText = "Title";
            this.dgvTbSearchTitle.Name = "dgvTbSearchTitle";
            this.dgvTbSearchTitle.ReadOnly = true;
            // 
            // dgvTbSearchDescription
            // 
            this.dgvTbSearchDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTbSearchDescription.DataPropertyName = "Description";
            this.dgvTbSearchDescription.HeaderText = "Description";
            this.dgvTbSearchDescription.MinimumWidth = 80;
            this.dgvTbSearchDescription.Name = "dgvTbSearchDescription";
            this.dgvTbSearchDescription.ReadOnly = true;
            this.dgvTbSearchDescription.Visible = false;
            // 
            // dgvTbSearchRuntime
            // 
            this.dgvTbSearchRuntime.DataPropertyName = "Duration";
            this.dgvTbSearchRuntime.HeaderText = "Duration";
            this.dgvTbSearchRuntime.Name = "dgvTbSearchRuntime";
            this.dgvTbSearchRuntime.ReadOnly = true;
            this.dgvTbSearchRuntime.Width = 60;
            // 
            // dgvTbSearchRating
            // 
            this.dgvTbSearchRating.DataPropertyName = "Rating";
            this.dgvTbSearchRating.HeaderText = "Rating";
            this.dgvTbSearchRating.Name = "dgvTbSearchRating";
            this.dgvTbSearchRating.ReadOnly = true;
            this.dgvTbSearchRating.Visible = false;
            this.dgvTbSearchRating.Width = 60;
            // 
            // dgvTbSearchProvider
            // 
            this.dgvTbSearchProvider.DataPropertyName = "Provider";
            this.dgvTbSearchProvider.HeaderText = "Provider";
            this.dgvTbSearchProvider.Name = "dgvTbSearchProvider";
            this.dgvTbSearchProvider.ReadOnly = true;
            this.dgvTbSearchProvider.Width = 80;
            // 
            // dgvTbSearchId
            // 
            this.dgvTbSearchId.DataPropertyName = "ID";
            this.dgvTbSearchId.HeaderText = "ID";
            this.dgvTbSearchId.Name = "dgvTbSearchId";
            this.dgvTbSearchId.ReadOnly = true;
            // 
            // dgvTbDownloadTitle
            // 
            this.dgvTbDownloadTitle.DataPropertyName = "Title";
            this.dgvTbDownloadTitle.HeaderText = "Title";
            this.dgvTbDownloadTitle.Name = "dgvTbDownloadTitle";
            this.dgvTbDownloadTitle.ReadOnly = true;
            this.dgvTbDownloadTitle.Width = 120;
            // 
            // dgvTbDownloadProvider
            // 
            this.dgvTbDownloadProvider.DataPropertyName = "Provider";
            this.dgvTbDownloadProvider.HeaderText = "Provider";
            this.dgvTbDownloadProvider.Name = "dgvTbDownloadProvider";
            this.dgvTbDownloadProvider.ReadOnly = true;
            this.dgvTbDownloadProvider.Width = 80;
            // 
            // dgvTbDownloadCType
            // 
            this.dgvTbDownloadCType.DataPropertyName = "ConversionType";
            this.dgvTbDownloadCType.HeaderText = "ConversionType";
            this.dgvTbDownloadCType.Name = "dgvTbDownloadCType";
            this.dgvTbDownloadCType.ReadOnly = true;
            this.dgvTbDownloadCType.Width = 120;
            // 
            // dgvTbDownloadStatus
            // 
            this.dgvTbDownloadStatus.DataPropertyName = "Status";
            this.dgvTbDownloadStatus.HeaderText = "Status";
            this.dgvTbDownloadStatus.Name = "dgvTbDownloadStatus";
            this.dgvTbDownloadStatus.ReadOnly = true;
            this.dgvTbDownloadStatus.Width = 62;
            // 
            // dgvTbDownloadProgressPercent
            // 
            this.dgvTbDownloadProgressPercent.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvTbDownloadProgressPercent.DataPropertyName = "ProgressPercent";
            this.dgvTbDownloadProgressPercent.HeaderText = "ProgressPercent";
            this.dgvTbDownloadProgressPercent.MinimumWidth = 100;
            this.dgvTbDownloadProgressPercent.Name = "dgvTbDownloadProgressPercent";
            this.dgvTbDownloadProgressPercent.ReadOnly = true;
            this.dgvTbDownloadProgressPercent.Resizable = DataGridViewTriState.True;
            this.dgvTbDownloadProgressPercent.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvTbDownloadSpeed
            // 
            this.dgvTbDownloadSpeed.DataPropertyName = "DownloadSpeed";
            this.dgvTbDownloadSpeed.HeaderText = "DownloadSpeed";
            this.dgvTbDownloadSpeed.Name = "dgvTbDownloadSpeed";
            this.dgvTbDownloadSpeed.ReadOnly = true;
            // 
            // dgvTbDownloadProgressSize
            // 
            this.dgvTbDownloadProgressSize.DataPropertyName = "ProgressSize";
            this.dgvTbDownloadProgressSize.HeaderText = "ProgressSize";
            this.dgvTbDownloadProgressSize.Name = "dgvTbDownloadProgressSize";
            this.dgvTbDownloadProgressSize.ReadOnly = true;
            this.dgvTbDownloadProgressSize.Width = 120;
            // 
            // dgvTbDownloadId
            // 
            this.dgvTbDownloadId.DataPropertyName = "ID";
            this.dgvTbDownloadId.HeaderText = "ID";
            this.dgvTbDownloadId.Name = "dgvTbDownloadId";
            this.dgvTbDownloadId.ReadOnly = true;
            this.dgvTbDownloadId.Visible = false;
            this.dgvTbDownloadId.Width = 43;
            // 
            // bsSearch
            // 
            this.bsSearch.DataSource = typeof(Entry);
            // 
            // bsDownload
            // 
            this.bsDownload.DataSource = typeof(Entry);
            // 
            // pMammothHelp
            // 
            this.pMammothHelp.AllowDrop = true;
            this.pMammothHelp.BackColor = Color.White;
            this.pMammothHelp.Controls.Add(this.lblMammothHelp);
            this.pMammothHelp.Controls.Add(this.pbMammothHelp);
            this.pMammothHelp.Location = new Point(11, 12);
            this.pMammothHelp.Name = "pMammothHelp";
            this.pMammothHelp.Size = new Size(210, 358);
            this.pMammothHelp.TabIndex = 6;
            this.pMammothHelp.Visible = false;
            this.pMammothHelp.DragDrop += new DragEventHandler(this.pConvert_DragDrop);
            this.pMammothHelp.DragEnter += new DragEventHandler(this.pConvert_DragEnter);
            // 
            // lblMammothHelp
            // 
            this.lblMammothHelp.AllowDrop = true;
            this.lblMammothHelp.Anchor = AnchorStyles.None;
            this.lblMammothHelp.BackColor = Color.FromArgb(((Int32)(((Byte)(142)))), ((Int32)(((Byte)(180)))), ((Int32)(((Byte)(227)))));
            this.lblMammothHelp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
            this.lblMammothHelp.Location = new Point(37, 14);
            this.lblMammothHelp.Name = "lblMammothHelp";
            this.lblMammothHelp.Size = new Size(132, 146);
            this.lblMammothHelp.TabIndex = 7;
            this.lblMammothHelp.Text = "#lblMammothHelp#";
            this.lblMammothHelp.DragDrop += new DragEventHandler(this.pConvert_DragDrop);
            this.lblMammothHelp.DragEnter += new DragEventHandler(this.pConvert_DragEnter);
            // 
            // pbMammothHelp
            // 
            this.pbMammothHelp.Anchor = AnchorStyles.None;
            this.pbMammothHelp.Image = Resources.MAMMOTH_INFO;
            this.pbMammothHelp.Location = new Point(28, 3);
            this.pbMammothHelp.Name = "pbMammothHelp";
            this.pbMammothHelp.Size = new Size(158, 350);
            this.pbMammothHelp.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbMammothHelp.TabIndex = 0;
            this.pbMammothHelp.TabStop = false;
            // 
            // ctxSelectConversionType
            // 
            this.ctxSelectConversionType.Name = "ctxSelectConversionType";
            this.ctxSelectConversionType.Size = new Size(61, 4);
            // 
            // sStrip
            // 
            this.sStrip.Items.AddRange(new ToolStripItem[] {
            this.tsslInfo});
            this.sStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.sStrip.Location = new Point(0, 764);
            this.sStrip.Name = "sStrip";
            this.sStrip.Size = new Size(1337, 22);
            this.sStrip.TabIndex = 8;
            this.sStrip.Text = "#sStrip#";
            // 
            // tsslInfo
            // 
            this.tsslInfo.Name = "tsslInfo";
            this.tsslInfo.Size = new Size(59, 17);
            this.tsslInfo.Text = "#tsslInfo#";
            // 
            // tspbProgress
            // 
            this.tspbProgress.Alignment = ToolStripItemAlignment.Right;
            this.tspbProgress.MarqueeAnimationSpeed = 150;
            this.tspbProgress.Name = "tspbProgress";
            this.tspbProgress.Size = new Size(100, 16);
            this.tspbProgress.Step = 5;
            this.tspbProgress.Visible = false;
            // 
            // tmrAdsRefresh
            // 
            this.tmrAdsRefresh.Interval = 90000;
            this.tmrAdsRefresh.Tick += new EventHandler(this.tmrAdsRefresh_Tick);
            // 
            // pInfo
            // 
            this.pInfo.Controls.Add(this.llEmail);
            this.pInfo.Controls.Add(this.llHomepage);
            this.pInfo.Controls.Add(this.pScroller);
            this.pInfo.Controls.Add(this.pbInfoLogo);
            this.pInfo.Location = new Point(227, 12);
            this.pInfo.Name = "pInfo";
            this.pInfo.Size = new Size(210, 379);
            this.pInfo.TabIndex = 11;
            this.pInfo.Visible = false;
            // 
            // llEmail
            // 
            this.llEmail.Anchor = AnchorStyles.Bottom;
            this.llEmail.AutoSize = true;
            this.llEmail.Location = new Point(58, 357);
            this.llEmail.Name = "llEmail";
            this.llEmail.Size = new Size(93, 13);
            this.llEmail.TabIndex = 3;
            this.llEmail.TabStop = true;
            this.llEmail.Text = "contact@media-portal.example";
            this.llEmail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // llHomepage
            // 
            this.llHomepage.Anchor = AnchorStyles.Bottom;
            this.llHomepage.AutoSize = true;
            this.llHomepage.Location = new Point(44, 332);
            this.llHomepage.Name = "llHomepage";
            this.llHomepage.Size = new Size(121, 13);
            this.llHomepage.TabIndex = 2;
            this.llHomepage.TabStop = true;
            this.llHomepage.Text = "http://www.media-portal.example";
            this.llHomepage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LinkLabel_LinkClicked);
            // 
            // pScroller
            // 
            this.pScroller.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.pScroller.Controls.Add(this.lblScroller);
            this.pScroller.Location = new Point(3, 70);
            this.pScroller.Name = "pScroller";
            this.pScroller.Size = new Size(204, 250);
            this.pScroller.TabIndex = 1;
            // 
            // lblScroller
            // 
            this.lblScroller.Location = new Point(3, 9);
            this.lblScroller.Name = "lblScroller";
            this.lblScroller.Size = new Size(196, 497);
            this.lblScroller.TabIndex = 0;
            this.lblScroller.Text = resources.GetString("lblScroller.Text");
            this.lblScroller.TextAlign = ContentAlignment.TopCenter;
            // 
            // pbInfoLogo
            // 
            this.pbInfoLogo.Anchor = AnchorStyles.Top;
            this.pbInfoLogo.Image = Resources.LOGO_TUBEBOX;
            this.pbInfoLogo.Location = new Point(23, 3);
            this.pbInfoLogo.Name = "pbInfoLogo";
            this.pbInfoLogo.Size = new Size(157, 56);
            this.pbInfoLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbInfoLogo.TabIndex = 0;
            this.pbInfoLogo.TabStop = false;
            // 
            // tmrScroller
            // 
            this.tmrScroller.Interval = 35;
            this.tmrScroller.Tick += new EventHandler(this.tmrScroller_Tick);
            // 
            // wbrAds
            // 
            this.wbrAds.AllowWebBrowserDrop = false;
            this.wbrAds.IsWebBrowserContextMenuEnabled = false;
            this.wbrAds.Location = new Point(227, 413);
            this.wbrAds.MinimumSize = new Size(20, 20);
            this.wbrAds.Name = "wbrAds";
            this.wbrAds.ScriptErrorsSuppressed = true;
            this.wbrAds.ScrollBarsEnabled = false;
            this.wbrAds.Size = new Size(40, 104);
            this.wbrAds.TabIndex = 12;
            this.wbrAds.Visible = false;
            this.wbrAds.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.wbrAds_DocumentCompleted);
            // 
            // pFancyEntry
            // 
            this.pFancyEntry.Controls.Add(this.lblFEDescription);
            this.pFancyEntry.Controls.Add(this.lblFERuntime);
            this.pFancyEntry.Controls.Add(this.pbFEThumb);
            this.pFancyEntry.Controls.Add(this.pbFEClock);
            this.pFancyEntry.Controls.Add(this.lblFETitle);
            this.pFancyEntry.Location = new Point(229, 542);
            this.pFancyEntry.Name = "pFancyEntry";
            this.pFancyEntry.Size = new Size(499, 183);
            this.pFancyEntry.TabIndex = 13;
            // 
            // lblFEDescription
            // 
            this.lblFEDescription.Location = new Point(168, 72);
            this.lblFEDescription.Name = "lblFEDescription";
            this.lblFEDescription.Size = new Size(328, 108);
            this.lblFEDescription.TabIndex = 9;
            this.lblFEDescription.Text = "#lblFEDescription#";
            // 
            // lblFERuntime
            // 
            this.lblFERuntime.AutoSize = true;
            this.lblFERuntime.Location = new Point(205, 41);
            this.lblFERuntime.Name = "lblFERuntime";
            this.lblFERuntime.Size = new Size(42, 13);
            this.lblFERuntime.TabIndex = 8;
            this.lblFERuntime.Text = "MM:SS";
            // 
            // pbFEThumb
            // 
            this.pbFEThumb.Location = new Point(3, 3);
            this.pbFEThumb.Name = "pbFEThumb";
            this.pbFEThumb.Size = new Size(154, 177);
            this.pbFEThumb.TabIndex = 7;
            this.pbFEThumb.TabStop = false;
            this.pbFEThumb.Paint += new PaintEventHandler(this.pbFEThumb_Paint);
            // 
            // pbFEClock
            // 
            this.pbFEClock.Image = Resources.IMG32_CLOCK;
            this.pbFEClock.InitialImage = Resources.IMG32_CLOCK;
            this.pbFEClock.Location = new Point(167, 33);
            this.pbFEClock.Name = "pbFEClock";
            this.pbFEClock.Size = new Size(32, 32);
            this.pbFEClock.TabIndex = 1;
            this.pbFEClock.TabStop = false;
            // 
            // lblFETitle
            // 
            this.lblFETitle.AutoSize = true;
            this.lblFETitle.Location = new Point(167, 6);
            this.lblFETitle.Name = "lblFETitle";
            this.lblFETitle.Size = new Size(64, 13);
            this.lblFETitle.TabIndex = 0;
            this.lblFETitle.Text = "#lblFETitle#";
            // 
            // pOptions
            // 
            this.pOptions.BorderStyle = BorderStyle.FixedSingle;
            this.pOptions.Controls.Add(this.chkEmbPreview);
            this.pOptions.Controls.Add(this.cmbShowLog);
            this.pOptions.Controls.Add(this.lblBitrate);
            this.pOptions.Controls.Add(this.rbtnBrHigh);
            this.pOptions.Controls.Add(this.rbtnBrMid);
            this.pOptions.Controls.Add(this.rbtnBrLow);
            this.pOptions.Controls.Add(this.nudSimultConversions);
            this.pOptions.Controls.Add(this.cmbLanguage);
            this.pOptions.Controls.Add(this.lblMaxSimultConversions);
            this.pOptions.Controls.Add(this.lblDownloadFolder);
            this.pOptions.Controls.Add(this.lblLanguage);
            this.pOptions.Controls.Add(this.lblAudioBoost);
            this.pOptions.Controls.Add(this.nudSimultDownloads);
            this.pOptions.Controls.Add(this.cmbLock);
            this.pOptions.Controls.Add(this.txtDownloadFolder);
            this.pOptions.Controls.Add(this.chkPornMode);
            this.pOptions.Controls.Add(this.nudAudioBoost);
            this.pOptions.Controls.Add(this.cmbChangeDownloadFolder);
            this.pOptions.Controls.Add(this.cmbClearHistory);
            this.pOptions.Controls.Add(this.lblMaxSimultDownloads);
            this.pOptions.Controls.Add(this.cmbInstallFlash);
            this.pOptions.Controls.Add(this.txtPassword);
            this.pOptions.Controls.Add(this.lblPassword);
            this.pOptions.Controls.Add(this.chkShutdownOnComplete);
            this.pOptions.Location = new Point(767, 22);
            this.pOptions.Name = "pOptions";
            this.pOptions.Size = new Size(460, 515);
            this.pOptions.TabIndex = 14;
            this.pOptions.Visible = false;
            this.pOptions.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // chkEmbPreview
            // 
            this.chkEmbPreview.AutoSize = true;
            this.chkEmbPreview.Location = new Point(12, 310);
            this.chkEmbPreview.Name = "chkEmbPreview";
            this.chkEmbPreview.Size = new Size(117, 17);
            this.chkEmbPreview.TabIndex = 25;
            this.chkEmbPreview.Text = "#chkEmbPreview#";
            this.chkEmbPreview.UseVisualStyleBackColor = true;
            this.chkEmbPreview.CheckedChanged += new EventHandler(this.chkEmbPreview_CheckedChanged);
            // 
            // cmbShowLog
            // 
            this.cmbShowLog.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbShowLog.Location = new Point(12, 457);
            this.cmbShowLog.Name = "cmbShowLog";
            this.cmbShowLog.Size = new Size(198, 41);
            this.cmbShowLog.TabIndex = 24;
            this.cmbShowLog.Text = "#cmbShowLog#";
            this.cmbShowLog.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbShowLog.UseVisualStyleBackColor = true;
            this.cmbShowLog.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbShowLog.Click += new EventHandler(this.cmbShowLog_Click);
            // 
            // lblBitrate
            // 
            this.lblBitrate.AutoSize = true;
            this.lblBitrate.Location = new Point(9, 265);
            this.lblBitrate.Name = "lblBitrate";
            this.lblBitrate.Size = new Size(61, 13);
            this.lblBitrate.TabIndex = 23;
            this.lblBitrate.Text = "#lblBitrate#";
            this.lblBitrate.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // rbtnBrHigh
            // 
            this.rbtnBrHigh.AutoSize = true;
            this.rbtnBrHigh.Location = new Point(343, 284);
            this.rbtnBrHigh.Name = "rbtnBrHigh";
            this.rbtnBrHigh.Size = new Size(89, 17);
            this.rbtnBrHigh.TabIndex = 22;
            this.rbtnBrHigh.TabStop = true;
            this.rbtnBrHigh.Text = "#rbtnBrHigh#";
            this.rbtnBrHigh.UseVisualStyleBackColor = true;
            this.rbtnBrHigh.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.rbtnBrHigh.CheckedChanged += new EventHandler(this.Bitrate_CheckedChanged);
            // 
            // rbtnBrMid
            // 
            this.rbtnBrMid.AutoSize = true;
            this.rbtnBrMid.Location = new Point(179, 284);
            this.rbtnBrMid.Name = "rbtnBrMid";
            this.rbtnBrMid.Size = new Size(84, 17);
            this.rbtnBrMid.TabIndex = 21;
            this.rbtnBrMid.TabStop = true;
            this.rbtnBrMid.Text = "#rbtnBrMid#";
            this.rbtnBrMid.UseVisualStyleBackColor = true;
            this.rbtnBrMid.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.rbtnBrMid.CheckedChanged += new EventHandler(this.Bitrate_CheckedChanged);
            // 
            // rbtnBrLow
            // 
            this.rbtnBrLow.AutoSize = true;
            this.rbtnBrLow.Location = new Point(12, 284);
            this.rbtnBrLow.Name = "rbtnBrLow";
            this.rbtnBrLow.Size = new Size(87, 17);
            this.rbtnBrLow.TabIndex = 20;
            this.rbtnBrLow.TabStop = true;
            this.rbtnBrLow.Text = "#rbtnBrLow#";
            this.rbtnBrLow.UseVisualStyleBackColor = true;
            this.rbtnBrLow.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.rbtnBrLow.CheckedChanged += new EventHandler(this.Bitrate_CheckedChanged);
            // 
            // nudSimultConversions
            // 
            this.nudSimultConversions.Location = new Point(243, 238);
            this.nudSimultConversions.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudSimultConversions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSimultConversions.Name = "nudSimultConversions";
            this.nudSimultConversions.Size = new Size(74, 20);
            this.nudSimultConversions.TabIndex = 8;
            this.nudSimultConversions.TextAlign = HorizontalAlignment.Right;
            this.nudSimultConversions.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSimultConversions.ValueChanged += new EventHandler(this.nudSimultConversions_ValueChanged);
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.Location = new Point(12, 28);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new Size(198, 21);
            this.cmbLanguage.TabIndex = 19;
            this.cmbLanguage.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbLanguage.SelectedValueChanged += new EventHandler(this.cmbLanguage_SelectedValueChanged);
            // 
            // lblMaxSimultConversions
            // 
            this.lblMaxSimultConversions.AutoSize = true;
            this.lblMaxSimultConversions.Location = new Point(9, 240);
            this.lblMaxSimultConversions.Name = "lblMaxSimultConversions";
            this.lblMaxSimultConversions.Size = new Size(117, 13);
            this.lblMaxSimultConversions.TabIndex = 7;
            this.lblMaxSimultConversions.Text = "#lblSimultConversions#";
            this.lblMaxSimultConversions.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // lblDownloadFolder
            // 
            this.lblDownloadFolder.AutoSize = true;
            this.lblDownloadFolder.Location = new Point(9, 135);
            this.lblDownloadFolder.Name = "lblDownloadFolder";
            this.lblDownloadFolder.Size = new Size(108, 13);
            this.lblDownloadFolder.TabIndex = 0;
            this.lblDownloadFolder.Text = "#lblDownloadFolder#";
            this.lblDownloadFolder.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new Point(9, 12);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new Size(79, 13);
            this.lblLanguage.TabIndex = 19;
            this.lblLanguage.Text = "#lblLanguage#";
            this.lblLanguage.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // lblAudioBoost
            // 
            this.lblAudioBoost.AutoSize = true;
            this.lblAudioBoost.Location = new Point(9, 188);
            this.lblAudioBoost.Name = "lblAudioBoost";
            this.lblAudioBoost.Size = new Size(85, 13);
            this.lblAudioBoost.TabIndex = 4;
            this.lblAudioBoost.Text = "#lblAudioBoost#";
            this.lblAudioBoost.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // nudSimultDownloads
            // 
            this.nudSimultDownloads.Location = new Point(243, 212);
            this.nudSimultDownloads.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.nudSimultDownloads.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSimultDownloads.Name = "nudSimultDownloads";
            this.nudSimultDownloads.Size = new Size(74, 20);
            this.nudSimultDownloads.TabIndex = 6;
            this.nudSimultDownloads.TextAlign = HorizontalAlignment.Right;
            this.nudSimultDownloads.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudSimultDownloads.ValueChanged += new EventHandler(this.nudSimultDownloads_ValueChanged);
            // 
            // cmbLock
            // 
            this.cmbLock.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbLock.Location = new Point(243, 80);
            this.cmbLock.Name = "cmbLock";
            this.cmbLock.Size = new Size(198, 42);
            this.cmbLock.TabIndex = 9;
            this.cmbLock.Text = "#cmbLock#";
            this.cmbLock.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbLock.UseVisualStyleBackColor = true;
            this.cmbLock.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbLock.Click += new EventHandler(this.cmbLock_Click);
            // 
            // txtDownloadFolder
            // 
            this.txtDownloadFolder.Enabled = false;
            this.txtDownloadFolder.Location = new Point(12, 157);
            this.txtDownloadFolder.Name = "txtDownloadFolder";
            this.txtDownloadFolder.Size = new Size(198, 20);
            this.txtDownloadFolder.TabIndex = 1;
            this.txtDownloadFolder.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // chkPornMode
            // 
            this.chkPornMode.AutoSize = true;
            this.chkPornMode.Location = new Point(12, 60);
            this.chkPornMode.Name = "chkPornMode";
            this.chkPornMode.Size = new Size(107, 17);
            this.chkPornMode.TabIndex = 8;
            this.chkPornMode.Text = "#chkPornMode#";
            this.chkPornMode.UseVisualStyleBackColor = true;
            this.chkPornMode.Click += new EventHandler(this.chkPornMode_Click);
            this.chkPornMode.CheckedChanged += new EventHandler(this.chkPornMode_CheckedChanged);
            this.chkPornMode.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // nudAudioBoost
            // 
            this.nudAudioBoost.Location = new Point(243, 186);
            this.nudAudioBoost.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.nudAudioBoost.Name = "nudAudioBoost";
            this.nudAudioBoost.Size = new Size(74, 20);
            this.nudAudioBoost.TabIndex = 5;
            this.nudAudioBoost.TextAlign = HorizontalAlignment.Right;
            this.nudAudioBoost.ValueChanged += new EventHandler(this.nudAudioBoost_ValueChanged);
            // 
            // cmbChangeDownloadFolder
            // 
            this.cmbChangeDownloadFolder.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbChangeDownloadFolder.Location = new Point(243, 135);
            this.cmbChangeDownloadFolder.Name = "cmbChangeDownloadFolder";
            this.cmbChangeDownloadFolder.Size = new Size(198, 44);
            this.cmbChangeDownloadFolder.TabIndex = 2;
            this.cmbChangeDownloadFolder.Text = "#cmbChangeDownloadFolder#";
            this.cmbChangeDownloadFolder.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbChangeDownloadFolder.UseVisualStyleBackColor = true;
            this.cmbChangeDownloadFolder.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbChangeDownloadFolder.Click += new EventHandler(this.cmbChangeDownloadFolder_Click);
            // 
            // cmbClearHistory
            // 
            this.cmbClearHistory.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbClearHistory.Location = new Point(12, 409);
            this.cmbClearHistory.Name = "cmbClearHistory";
            this.cmbClearHistory.Size = new Size(198, 42);
            this.cmbClearHistory.TabIndex = 6;
            this.cmbClearHistory.Text = "#cmbClearHistory#";
            this.cmbClearHistory.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbClearHistory.UseVisualStyleBackColor = true;
            this.cmbClearHistory.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbClearHistory.Click += new EventHandler(this.cmbClearHistory_Click);
            // 
            // lblMaxSimultDownloads
            // 
            this.lblMaxSimultDownloads.AutoSize = true;
            this.lblMaxSimultDownloads.Location = new Point(9, 214);
            this.lblMaxSimultDownloads.Name = "lblMaxSimultDownloads";
            this.lblMaxSimultDownloads.Size = new Size(112, 13);
            this.lblMaxSimultDownloads.TabIndex = 5;
            this.lblMaxSimultDownloads.Text = "#lblSimultDownloads#";
            this.lblMaxSimultDownloads.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // cmbInstallFlash
            // 
            this.cmbInstallFlash.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmbInstallFlash.Location = new Point(12, 361);
            this.cmbInstallFlash.Name = "cmbInstallFlash";
            this.cmbInstallFlash.Size = new Size(198, 42);
            this.cmbInstallFlash.TabIndex = 16;
            this.cmbInstallFlash.Text = "#cmbInstallFlash#";
            this.cmbInstallFlash.TextAlign = ContentAlignment.MiddleLeft;
            this.cmbInstallFlash.UseVisualStyleBackColor = true;
            this.cmbInstallFlash.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            this.cmbInstallFlash.Click += new EventHandler(this.cmbInstallFlash_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(12, 102);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(198, 20);
            this.txtPassword.TabIndex = 11;
            this.txtPassword.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(9, 80);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(77, 13);
            this.lblPassword.TabIndex = 10;
            this.lblPassword.Text = "#lblPassword#";
            this.lblPassword.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // chkShutdownOnComplete
            // 
            this.chkShutdownOnComplete.AutoSize = true;
            this.chkShutdownOnComplete.Location = new Point(12, 333);
            this.chkShutdownOnComplete.Name = "chkShutdownOnComplete";
            this.chkShutdownOnComplete.Size = new Size(164, 17);
            this.chkShutdownOnComplete.TabIndex = 12;
            this.chkShutdownOnComplete.Text = "#chkShutdownOnComplete#";
            this.chkShutdownOnComplete.UseVisualStyleBackColor = true;
            this.chkShutdownOnComplete.CheckedChanged += new EventHandler(this.chkShutdownOnComplete_CheckedChanged);
            this.chkShutdownOnComplete.MouseMove += new MouseEventHandler(this.Help_MouseMove);
            // 
            // wbrContainer
            // 
            this.wbrContainer.AllowWebBrowserDrop = false;
            this.wbrContainer.IsWebBrowserContextMenuEnabled = false;
            this.wbrContainer.Location = new Point(274, 413);
            this.wbrContainer.MinimumSize = new Size(20, 20);
            this.wbrContainer.Name = "wbrContainer";
            this.wbrContainer.ScriptErrorsSuppressed = true;
            this.wbrContainer.Size = new Size(52, 104);
            this.wbrContainer.TabIndex = 15;
            this.wbrContainer.Visible = false;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(118, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // frmMain
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1337, 786);
            this.Controls.Add(this.wbrAds);
            this.Controls.Add(this.wbrContainer);
            this.Controls.Add(this.pFancyEntry);
            this.Controls.Add(this.sStrip);
            this.Controls.Add(this.pOptions);
            this.Controls.Add(this.pSearch);
            this.Controls.Add(this.pMammothHelp);
            this.Controls.Add(this.dgvSearch);
            this.Controls.Add(this.pInfo);
            this.Controls.Add(this.pDownload);
            this.Controls.Add(this.dgvDownload);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(800, 720);
            this.Name = "frmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TubeBox!";
            this.Shown += new EventHandler(this.frmMain_Shown);
            this.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            this.Resize += new EventHandler(this.frmMain_Resize);
            this.pSearch.ResumeLayout(false);
            this.pSearch.PerformLayout();
            this.pDownload.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvSearch)).EndInit();
            ((ISupportInitialize)(this.bsSearch)).EndInit();
            ((ISupportInitialize)(this.dgvDownload)).EndInit();
            this.ctxDownload.ResumeLayout(false);
            ((ISupportInitialize)(this.bsDownload)).EndInit();
            this.pMammothHelp.ResumeLayout(false);
            this.pMammothHelp.PerformLayout();
            ((ISupportInitialize)(this.pbMammothHelp)).EndInit();
            this.sStrip.ResumeLayout(false);
            this.sStrip.PerformLayout();
            this.pInfo.ResumeLayout(false);
            this.pInfo.PerformLayout();
            this.pScroller.ResumeLayout(false);
            ((ISupportInitialize)(this.pbInfoLogo)).EndInit();
            this.pFancyEntry.ResumeLayout(false);
            this.pFancyEntry.PerformLayout();
            ((ISupportInitialize)(this.pbFEThumb)).EndInit();
            ((ISupportInitialize)(this.pbFEClock)).EndInit();
            this.pOptions.ResumeLayout(false);
            this.pOptions.PerformLayout();
            ((ISupportInitialize)(this.nudSimultConversions)).EndInit();
            ((ISupportInitialize)(this.nudSimultDownloads)).EndInit();
            ((ISupportInitialize)(this.nudAudioBoost)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region background controls
        private System.ComponentModel.IContainer components;
        private Panel pSearch;
        private Panel pDownload;

        private TextBox txtSearch;
        private Label lblSearch;

        private Button cmbStartSearch;
        private Label lblProvider;
        private Button cmbNextPage;
        private Button cmbPrevPage;
        private Label lblSearchPage;
        private Button cmbDownload;
        private Button cmbPreview;
        private ComboBox cmbProvider;
        private Label lblCurrentPage;
        private DataGridView dgvSearch;
        private BindingSource bsSearch;
        private BindingSource bsDownload;
        private DataGridView dgvDownload;
        private ContextMenuStrip ctxSelectDownloadType;
        private Button cmbOpenDownloadFolder;
        private Button cmbCleanUp;
        private Button cmbCancelDownload;
        private ContextMenuStrip ctxDownload;
        private ToolStripMenuItem tsmiCancelDownload;
        private ToolStripMenuItem tsmiCleanUp;
        private Panel pMammothHelp;
        private PictureBox pbMammothHelp;
        private Label lblMammothHelp;
        private ContextMenuStrip ctxSelectConversionType;
        private ToolStripMenuItem tsmiCopyDownloadUrl;
        private FolderBrowserDialog fbDialog;
        private StatusStrip sStrip;
        private ToolStripProgressBar tspbProgress;
        private System.Windows.Forms.Timer tmrAdsRefresh;
        private Panel pInfo;
        private PictureBox pbInfoLogo;
        private Panel pScroller;
        private Label lblScroller;
        private System.Windows.Forms.Timer tmrScroller;
        private LinkLabel llEmail;
        private LinkLabel llHomepage;
        private WebBrowser wbrAds;
        private Button cmbCollecter;
        private ToolStripMenuItem tsmiCopyWatchUrl;
        private ToolStripMenuItem tsmiRestartEntry;
        private Panel pFancyEntry;
        private Label lblFETitle;
        private PictureBox pbFEClock;
        private PictureBox pbFEThumb;
        private Label lblFEDescription;
        private Label lblFERuntime;
        private Panel pOptions;
        private NumericUpDown nudSimultConversions;
        private Label lblMaxSimultConversions;
        private Label lblDownloadFolder;
        private Label lblAudioBoost;
        private NumericUpDown nudSimultDownloads;
        private TextBox txtDownloadFolder;
        private NumericUpDown nudAudioBoost;
        private Button cmbChangeDownloadFolder;
        private Label lblMaxSimultDownloads;
        private ComboBox cmbLanguage;
        private Label lblLanguage;
        private CheckBox chkPornMode;
        private Button cmbInstallFlash;
        private Button cmbLock;
        private Label lblPassword;
        private CheckBox chkShutdownOnComplete;
        private TextBox txtPassword;
        private Button cmbClearHistory;
        private RadioButton rbtnBrLow;
        private RadioButton rbtnBrHigh;
        private RadioButton rbtnBrMid;
        private Label lblBitrate;
        private WebBrowser wbrContainer;
        private Button cmbTBCBrowser;
        private Button cmbShowLog;
        private CheckBox chkEmbPreview;
        private DataGridViewTextBoxColumn dgvTbSearchTitle;
        private DataGridViewTextBoxColumn dgvTbSearchDescription;
        private DataGridViewTextBoxColumn dgvTbSearchRuntime;
        private DataGridViewTextBoxColumn dgvTbSearchRating;
        private DataGridViewTextBoxColumn dgvTbSearchProvider;
        private DataGridViewTextBoxColumn dgvTbSearchId;
        private DataGridViewTextBoxColumn dgvTbDownloadTitle;
        private DataGridViewTextBoxColumn dgvTbDownloadProvider;
        private DataGridViewTextBoxColumn dgvTbDownloadCType;
        private DataGridViewTextBoxColumn dgvTbDownloadStatus;
        private DataGridViewProgressColumn dgvTbDownloadProgressPercent;
        private DataGridViewTextBoxColumn dgvTbDownloadSpeed;
        private DataGridViewTextBoxColumn dgvTbDownloadProgressSize;
        private DataGridViewTextBoxColumn dgvTbDownloadId;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tsslInfo;
        #endregion
        #region navigation bar

        private NavigateBar _navigationBar;
        private NavigateBarButton _navButtonSearch;
        private NavigateBarButton _navButtonDownload;
        private NavigateBarButton _navButtonOptions;
        private NavigateBarButton _navButtonConvert;
        private NavigateBarButton _navButtonAbout;
        #endregion
    }
}
