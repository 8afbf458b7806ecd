/*
 * Main window of the downloader. It builds the UI in a fixed order, runs provider searches in the
 * background, and holds one bound list of entries that serves as both the download and the
 * conversion queue. Each entry's Status decides what happens next. Entries waiting in the queue
 * are started in UID order up to the download limit, and downloaded ones are handed to the
 * converter up to its limit. Background callbacks reach the bound lists and status strip through
 * `_syncCtx`. Unfinished entries can be saved to a session file on close and are queued again at
 * the next start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using TubeBox.ProviderComponent;
using TubeBox.AdsComponent;
using TubeBox.DownloaderComponent;
using TubeBox.ConverterComponent;
using TubeBox.ConfigurationComponent;
using TubeBox.Language;

using MT.WindowsUI.NavigationPane;
using TubeBox.Properties;

namespace TubeBox.Forms
{
    public partial class frmMain : Form
    {
        private readonly DownloadManager _downloadManager = DownloadManager.Instance;
        private readonly ConversionManager _conversionManager = ConversionManager.Instance;
        private readonly ConfigManager _configManager = ConfigManager.Instance;

        /// <summary>
        /// Banner size in pixels. PlaceAdsBanner and GetControlMaxHeight reserve this band, plus
        /// the margin, at the top of the form.
        /// </summary>
        public const string AdsUrl = "http://media-portal.example/random_tbc_banner.php";
        public const int AdsWidth = 728;
        public const int AdsHeight = 90;
        public const string AdsDefaultKeywords = "Laptop,Handy,Musik,PSP,iPod";

        /// <summary>
        /// Session file next to the executable. SaveSession writes it and LoadSession deletes it
        /// once it has been read.
        /// </summary>
        public static string SessionFilename = Application.StartupPath + "\\tb_session.db";

        /// <summary>
        /// Extensions that may be dropped on the convert panel, compared case-insensitively in
        /// pConvert_DragEnter.
        /// </summary>
        private readonly string[] _allowedDragDropExtensions = { ".flv", ".avi", ".mpeg", ".mpg", ".mp4", ".3gp" };

        /// <summary>
        /// Margin in pixels between controls and the form edges, used in all layout sums.
        /// </summary>
        private const int ControlBoarderDistance = 8;
        private const string UrlTBCBrowse = "http://media-portal.example/?section=tbc&action=browse&reset_filter=1&compact=1";
        private string[] _savedArgs = new string[0];

        /// <summary>
        /// Controls whose Text is relabeled by UpdateUI, with each control's Name used as the
        /// localization key.
        /// </summary>
        private readonly List<Control> _localizedControls = new List<Control>();
        private readonly List<ToolStripMenuItem> _localizedTsmi = new List<ToolStripMenuItem>();
        private readonly List<NavigateBarButton> _localizedNavBarButtons = new List<NavigateBarButton>();
        private readonly List<DataGridViewColumn> _localizedDgvColumns = new List<DataGridViewColumn>();
        /// <summary>
        /// Files dropped for conversion and waiting for a conversion type. StartBatchConversion
        /// empties this list.
        /// </summary>
        private readonly List<FileInfo> _batchConversionFiles = new List<FileInfo>();
        /// <summary>
        /// Added as the last item of the provider combo. StartSearch tests for it with ==, which
        /// compares object references, so it only matches this same instance.
        /// </summary>
        private const string _tokenAllProvider = "Alle Provider";

        private BindingList<Entry> _searchEntries;
        /// <summary>
        /// Bound to the download grid. It holds every download and conversion entry, and the queue
        /// methods scan it by status.
        /// </summary>
        private BindingList<Entry> _processingEntries;
        
        private int _currentPage = 1;
        private frmLog _frmLog;

        /// <summary>
        /// Setting it also updates the page label, so the shown page always matches the page used
        /// by StartSearch.
        /// </summary>
        private int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            set
            {
                _currentPage = value;
                lblCurrentPage.Text = _currentPage.ToString();
            }
        }

        private EventHandler _eventHandlerImageButton_TextChanged;
        private SynchronizationContext _syncCtx;
        private Random _rnd;
        private Label[] _FEStars;

        public frmMain(string[] args)
        {
            // The font is set before the designer code runs, so controls without their own font
            // inherit it.
            Font = SystemFonts.MessageBoxFont;
            InitializeComponent();
            // Order matters: the navigation bar must exist before CustomInitializeComponent reads
            // its position and UpdateUI sets its captions. CollectControls must fill the
            // localization lists before UpdateUI walks them.
            InitializeNavigationBar();
            CustomInitializeComponent();
            SetupFancyEntry();
            CollectControls();
            UpdateUI();
            CreateProviderComboList();
            // The banner is placed after the screens are laid out, because it moves them down by
            // its height.
            PlaceAdsBanner();
            LoadSearchHistory();
            // Loading the session needs the bound lists and the event wiring from
            // CustomInitializeComponent, since restored entries are queued at once.
            LoadSession();
            LoadSettings();

            if (args != null)
            {
                // Kept until frmMain_Shown, because the collector dialog they open needs a visible
                // owner.
                _savedArgs = args;
            }
        }

        /// <summary>
        /// Captures the UI synchronization context, binds the two entry lists to the grids,
        /// subscribes to completion events and gives buttons their icons. It then lays the screens
        /// out right of the navigation bar and builds one download menu item per conversion config,
        /// plus a convert item for every config except index 0.
        /// </summary>
        private void CustomInitializeComponent()
        {
            _syncCtx = SynchronizationContext.Current;
            BindableObject.DeliverChangesTo(_syncCtx);
            _rnd = new Random();

            CurrentPage = 1;

            txtSearch.AutoCompleteCustomSource = new AutoCompleteStringCollection();
            _searchEntries = new BindingList<Entry>();
            bsSearch.DataSource = _searchEntries;

            _processingEntries = new BindingList<Entry>();
            bsDownload.DataSource = _processingEntries;

            _conversionManager.ConversionComplete += OnConversionComplete;
            _downloadManager.DownloadComplete += OnDownloadComplete;

            _eventHandlerImageButton_TextChanged = ImageButton_TextChanged;

            cmbStartSearch.Image = Resources.IMG24_SEARCH;
            cmbStartSearch.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbPreview.Image = Resources.IMG24_PREVIEW;
            cmbPreview.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbDownload.Image = Resources.IMG24_DOWNLOAD;
            cmbDownload.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbPrevPage.Image = Resources.IMG24_LEFT;
            cmbNextPage.Image = Resources.IMG24_RIGHT;
            cmbCancelDownload.Image = Resources.IMG24_CANCEL;
            cmbCancelDownload.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbCleanUp.Image = Resources.IMG24_CLEANUP;
            cmbCleanUp.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbOpenDownloadFolder.Image = Resources.IMG24_FOLDER;
            cmbOpenDownloadFolder.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbCollecter.Image = Resources.IMG24_CONTAINER;
            cmbCollecter.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbTBCBrowser.Image = Resources.IMG24_TBCSEARCH;
            cmbTBCBrowser.TextChanged += _eventHandlerImageButton_TextChanged;

            _screens = new Control[] { dgvSearch, dgvDownload, pOptions, wbrContainer, pFancyEntry};

            foreach (Control c in _screens)
            {
                if (c != pFancyEntry && c != pOptions)
                {
                    c.Top = ControlBoarderDistance;
                    c.Left = _navigationBar.Left + _navigationBar.Width + ControlBoarderDistance;
                    c.Height = GetControlMaxHeight();
                    c.Width = ClientRectangle.Width - dgvSearch.Left - ControlBoarderDistance;
                    c.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                }
            }

            dgvSearch.Height -= pFancyEntry.Height;
            pFancyEntry.Top = dgvSearch.Top + dgvSearch.Height;
            pFancyEntry.Left = dgvSearch.Left + (dgvSearch.Width - pFancyEntry.Width) / 2;
            pFancyEntry.Anchor = AnchorStyles.Bottom;
            pFancyEntry.BorderStyle = BorderStyle.None;

            //disable "RaisedHeader"-Style which looks weird on win7 with default theme
            dgvSearch.ColumnHeadersBorderStyle = GetProperColumnHeadersBorderStyle();
            dgvDownload.ColumnHeadersBorderStyle = GetProperColumnHeadersBorderStyle();

            //Add ConversionTypes to ContextMenu
            for (int i = 0; i < ConversionManager.Instance.FfmpegConfigs.Count; i++)
            {
                ToolStripMenuItem tsmiD = new ToolStripMenuItem();
                tsmiD.Name = "tsmiDownload";
                tsmiD.Tag = i;
                tsmiD.Click += tsmiDownload_Click;

                ctxSelectDownloadType.Items.Add(tsmiD);
                _localizedTsmi.Add(tsmiD);

                if (i != 0)
                {
                    ToolStripMenuItem tsmiC = new ToolStripMenuItem();
                    tsmiC.Name = "tsmiConvert";
                    tsmiC.Tag = i;
                    tsmiC.Click += tsmiConvert_Click;

                    ctxSelectConversionType.Items.Add(tsmiC);
                    _localizedTsmi.Add(tsmiC);
                }
            }

            lblFETitle.Font = new Font(lblFETitle.Font.FontFamily, 12, FontStyle.Bold);
            lblFERuntime.Font = new Font(lblFERuntime.Font.FontFamily, 10);
            lblFEDescription.Font = new Font(lblFEDescription.Font.FontFamily, 10);


            cmbClearHistory.Image = Resources.IMG24_CLEANUP;
            cmbClearHistory.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbLock.Image = Resources.IMG24_LOCK;
            cmbLock.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbChangeDownloadFolder.Image = Resources.IMG24_FOLDER;
            cmbChangeDownloadFolder.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbInstallFlash.Image = Resources.IMG24_FLASH;
            cmbInstallFlash.TextChanged += _eventHandlerImageButton_TextChanged;
            cmbShowLog.Image = Resources.IMG24_TASKMAN;
            cmbShowLog.TextChanged += _eventHandlerImageButton_TextChanged;

            EnumLanguage language = ConfigManager.Instance.CurrentConfig.Language;
            cmbLanguage.DataSource = Enum.GetValues(typeof(EnumLanguage));
            cmbLanguage.SelectedItem = language;

            SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Ready", Application.ProductVersion));
        }

        /// <summary>
        /// Registers the controls, menu items and grid columns whose text UpdateUI sets from their
        /// Name.
        /// </summary>
        private void CollectControls()
        {
            _localizedControls.Add(lblSearch);
            _localizedControls.Add(cmbStartSearch);
            _localizedControls.Add(lblProvider);
            _localizedControls.Add(cmbPreview);
            _localizedControls.Add(cmbDownload);
            _localizedControls.Add(lblSearchPage);
            _localizedControls.Add(cmbCancelDownload);
            _localizedControls.Add(cmbCleanUp);
            _localizedControls.Add(cmbOpenDownloadFolder);
            _localizedControls.Add(cmbCollecter);
            _localizedControls.Add(cmbTBCBrowser);

            _localizedTsmi.Add(tsmiCancelDownload);
            _localizedTsmi.Add(tsmiCleanUp);
            _localizedTsmi.Add(tsmiCopyDownloadUrl);
            _localizedTsmi.Add(tsmiCopyWatchUrl);
            _localizedTsmi.Add(tsmiRestartEntry);

            _localizedDgvColumns.Add(dgvTbSearchTitle);
            _localizedDgvColumns.Add(dgvTbSearchDescription);
            _localizedDgvColumns.Add(dgvTbSearchRuntime);
            _localizedDgvColumns.Add(dgvTbSearchRating);
            _localizedDgvColumns.Add(dgvTbSearchProvider);
            _localizedDgvColumns.Add(dgvTbSearchId);

            _localizedDgvColumns.Add(dgvTbDownloadTitle);
            // The order here matches no grid order; UpdateUI localizes each column by name.
            _localizedDgvColumns.Add(dgvTbDownloadId);
            _localizedDgvColumns.Add(dgvTbDownloadProvider);
            _localizedDgvColumns.Add(dgvTbDownloadStatus);
            _localizedDgvColumns.Add(dgvTbDownloadCType);
            _localizedDgvColumns.Add(dgvTbDownloadProgressPercent);
            _localizedDgvColumns.Add(dgvTbDownloadProgressSize);
            _localizedDgvColumns.Add(dgvTbDownloadSpeed);

            _localizedControls.Add(lblDownloadFolder);
            _localizedControls.Add(lblAudioBoost);
            _localizedControls.Add(cmbClearHistory);
            _localizedControls.Add(chkPornMode);
            _localizedControls.Add(lblPassword);
            _localizedControls.Add(cmbLock);
            _localizedControls.Add(cmbChangeDownloadFolder);
            _localizedControls.Add(chkShutdownOnComplete);
            _localizedControls.Add(cmbInstallFlash);
            _localizedControls.Add(lblMaxSimultDownloads);
            _localizedControls.Add(lblMaxSimultConversions);
            _localizedControls.Add(rbtnBrLow);
            _localizedControls.Add(rbtnBrMid);
            _localizedControls.Add(rbtnBrHigh);
            _localizedControls.Add(lblBitrate);
            _localizedControls.Add(lblLanguage);
            _localizedControls.Add(cmbShowLog);
            _localizedControls.Add(chkEmbPreview);
        }

        /// <summary>
        /// Relabels the UI in the current language. Menu items with a Tag are conversion items, so
        /// the config name at that index is passed into their text.
        /// </summary>
        private void UpdateUI()
        {
            _navButtonSearch.Caption = I18N.Instance.GetLocalizedString("_navButtonSearch");
            _navButtonDownload.Caption = I18N.Instance.GetLocalizedString("_navButtonDownload");
            _navButtonConvert.Caption = I18N.Instance.GetLocalizedString("_navButtonConvert");
            _navButtonOptions.Caption = I18N.Instance.GetLocalizedString("_navButtonOptions");
            _navButtonAbout.Caption = I18N.Instance.GetLocalizedString("_navButtonAbout");

            foreach (ToolStripMenuItem tsmi in _localizedTsmi)
            {
                if (tsmi.Tag != null)
                {
                    tsmi.Text = I18N.Instance.GetLocalizedString(tsmi.Name, ConversionManager.Instance.FfmpegConfigs[(int)tsmi.Tag].Name);
                }
                else
                {
                    tsmi.Text = I18N.Instance.GetLocalizedString(tsmi.Name);
                }
            }

            foreach (DataGridViewColumn dgvCol in _localizedDgvColumns)
            {
                dgvCol.HeaderText = I18N.Instance.GetLocalizedString(dgvCol.Name);
            }

            foreach (Control control in _localizedControls)
            {
                control.Text = I18N.Instance.GetLocalizedString(control.Name);
            }
        }

        /// <summary>
        /// Adds every dropped file to the pending batch and opens the conversion-type menu at the
        /// cursor. Choosing a type calls StartBatchConversion.
        /// </summary>
        private void pConvert_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string f in files)
                {
                    _batchConversionFiles.Add(new FileInfo(f));
                }

                ctxSelectConversionType.Show(Control.MousePosition);
            }
        }

        /// <summary>
        /// A drop is accepted only when every file has an allowed extension. For example, "a.MP4"
        /// with "b.txt" is refused, because the second file returns while the effect is still None.
        /// </summary>
        private void pConvert_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                bool isAllowed = false;
                FileInfo fi;

                foreach (string f in files)
                {
                    fi = new FileInfo(f);
                    foreach (string extAllowed in _allowedDragDropExtensions)
                    {
                        if (fi.Extension.ToLower() == extAllowed.ToLower())
                        {
                            isAllowed = true;
                        }
                    }

                    if (isAllowed)
                    {
                        // Reset for the next file, so each file must match on its own.
                        isAllowed = false;
                    }
                    else
                    {
                        return;
                    }
                }

                e.Effect = DragDropEffects.Copy;
            }
        }

        private void StartSearch()
        {
            // An empty query does nothing. Otherwise old results are cleared before any provider
            // answers.
            if (!string.IsNullOrEmpty(txtSearch.Text))
            {
                _searchEntries.Clear();
                SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_StartSearch", txtSearch.Text, cmbProvider.Text));
                SetStatusStripProgressBarState(true);

                // With the all-providers item chosen, one asynchronous search runs per provider.
                // Local files are skipped, and mature-content providers are skipped unless
                // chkPornMode is on. Each one reports back through SearchCallback.
                if (cmbProvider.SelectedItem == _tokenAllProvider)
                {
                    bool pornMode = ConfigManager.Instance.CurrentConfig.PornMode;

                    foreach (EnumProvider e in Enum.GetValues(typeof(EnumProvider)))
                    {
                        if (e != EnumProvider.LocalFile)
                        {
                            if (pornMode || !ProviderManager.Instance.ProviderList[(int)e].HasMatureContent)
                            {
                                ProviderManager.Instance.BeginInvokeSearchEntries(txtSearch.Text, _currentPage, e, SearchCallback);
                            }
                        }
                    }
                }
                else
                {
                    ProviderManager.Instance.BeginInvokeSearchEntries(txtSearch.Text, _currentPage, (EnumProvider)cmbProvider.SelectedItem, SearchCallback);
                }

                // The term joins the autocomplete history, which is saved on close and used for ad
                // keywords.
                txtSearch.AutoCompleteCustomSource.Add(txtSearch.Text);
                txtSearch.SelectAll();
            }
        }

        /// <summary>
        /// Runs on a background thread. AsyncState carries the delegate that started the search,
        /// which EndInvoke needs to get the results.
        /// </summary>
        private void SearchCallback(IAsyncResult ar)
        {
            SetStatusStripProgressBarState(false);

            ProviderManager.DelegateSearchEntries dse = (ProviderManager.DelegateSearchEntries)ar.AsyncState;
            Entry[] result = dse.EndInvoke(ar);

            if (result != null)
            {
                SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_EndSearch", result.Length));

                // Results are added to the bound list on the UI thread through `_syncCtx`, since
                // the grid is bound to it.
                _syncCtx.Send(unusedObj =>
                {
                    foreach (Entry entry in result)
                    {
                        _searchEntries.Add(entry);
                    }
                }, null);
            }
            else
            {
                // A null result means no results and leaves the list empty.
                SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_NoResults"));
            }
        }

        private void QueueDownload(int conversionType)
        {
            List<Entry> entriesToDownload = new List<Entry>();

            Entry entry;
            foreach (DataGridViewRow row in dgvSearch.SelectedRows)
            {
                entry = row.DataBoundItem as Entry;
                if (entry != null)
                {
                    entriesToDownload.Add((Entry)entry.Clone()); //create copy of entry, so both tables can update properties independently
                }
            }

            // Every copy gets the chosen conversion-config index, then joins the queue.
            foreach (Entry entry_i in entriesToDownload)
            {
                entry_i.ConversionType = conversionType;
                QueueDownload(entry_i);
            }
        }

        /// <summary>
        /// Subscribes to status changes before the entry enters the list, so the first status
        /// change already reaches the status strip.
        /// </summary>
        private void QueueDownload(Entry entry)
        {
            entry.PropertyChanged += entry_PropertyChanged;

            _processingEntries.Add(entry);
            StartNextDownloadsFromQueue();
        }

        private void entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Status changes update the status strip and are logged. Statuses without a case here
            // are only logged.
            if (e.PropertyName.Equals("Status"))
            {
                Entry entry = sender as Entry;
                EnumEntryStatus status = entry.Status;

                switch (status)
                {
                    case EnumEntryStatus.STATUS_PREPARE:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_Prepare", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_DOWNLOAD:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_Download", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_DownloadComplete", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_FINISH:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_Finish", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_CANCEL:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_Cancel", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_ERROR_PREPARE:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_ErrorPrepare", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_ERROR_DOWNLOAD:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_ErrorDownload", entry.Title));
                        break;

                    case EnumEntryStatus.STATUS_ERROR_CONVERT:
                        SetStatusStripInfoText(I18N.Instance.GetLocalizedString("Info_Status_ErrorConvert", entry.Title));
                        break;
                }

                Logger.LogMessage(string.Format("{0} changed Status to {1}", entry, entry.Status));
            }
            else if (e.PropertyName.Equals("Thumbnail"))
            {
                // A thumbnail that has just loaded redraws the preview panel.
                pFancyEntry.Refresh();
            }
        }

        /// <summary>
        /// Synchronized locks on this, the same lock OnConversionComplete takes, so only one thread
        /// at a time scans the queue here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void StartNextDownloadsFromQueue()
        {
            // The free-slot count can be zero or negative after the limit was lowered, and then
            // the loop does not run.
            int runningDownloads = GetFreeDownloadSlots();

            for (int i = 0; i < runningDownloads; i++)
            {
                Entry entryWithLowestUid = null;

                // Among queued entries, the one with the lowest UID starts first. For example,
                // with UIDs 7 and 4 waiting, 4 starts first.
                foreach (Entry entry in _processingEntries)
                {
                    if (entry.Status == EnumEntryStatus.STATUS_IN_QUEUE)
                    {
                        if (entryWithLowestUid == null)
                        {
                            entryWithLowestUid = entry;
                        }
                        else if (entry.UID < entryWithLowestUid.UID)
                        {
                            entryWithLowestUid = entry;
                        }
                    }
                }

                if (entryWithLowestUid != null)
                {
                    DownloadManager.Instance.BeginInvokeStartDownload(entryWithLowestUid);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void StartNextConversionsFromQueue()
        {
            // Each free slot hands the first entry in list order that has finished downloading to
            // the converter.
            int freeConversionSlots = GetFreeConverterSlots();

            for (int i = 0; i < freeConversionSlots; i++)
            {
                foreach (Entry entry in _processingEntries)
                {
                    if (entry.Status == EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE)
                    {
                        ConversionManager.Instance.StartConversion(entry);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Counts entries for which IsActive is true. Together with GetPendingDownloads, this
        /// decides whether closing asks about saving a session.
        /// </summary>
        private int GetActiveDownloads()
        {
            int count = 0;
            foreach (Entry e in _processingEntries)
            {
                if (e.IsActive())
                {
                    count++;
                }
            }

            return count;
        }

        private int GetPendingDownloads()
        {
            int count = 0;
            foreach (Entry e in _processingEntries)
            {
                if (e.IsPending())
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// The download limit minus the entries preparing or downloading. For example, a limit of 3
        /// with 2 downloading leaves 1 slot.
        /// </summary>
        private int GetFreeDownloadSlots()
        {
            int count = (int)ConfigManager.Instance.CurrentConfig.MaxSimultDownloads;
            foreach (Entry e in _processingEntries)
            {
                if (e.Status == EnumEntryStatus.STATUS_PREPARE || e.Status == EnumEntryStatus.STATUS_DOWNLOAD)
                {
                    count--;
                }
            }

            return count;
        }

        /// <summary>
        /// The conversion limit minus the entries being converted.
        /// </summary>
        private int GetFreeConverterSlots()
        {
            int count = (int)ConfigManager.Instance.CurrentConfig.MaxSimultConversions;
            foreach (Entry e in _processingEntries)
            {
                if (e.Status == EnumEntryStatus.STATUS_CONVERT)
                {
                    count--;
                }
            }

            return count;
        }

        /// <summary>
        /// Turns each dropped file into an entry marked as already downloaded, so the conversion
        /// queue takes it up without a download.
        /// </summary>
        private void StartBatchConversion(int conversionType)
        {
            if (_batchConversionFiles.Count > 0)
            {
                Entry entry;
                foreach (FileInfo fi in _batchConversionFiles)
                {
                    entry = new Entry();
                    entry.Status = EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE;
                    entry.ConversionType = conversionType;
                    entry.Title = fi.Name;
                    entry.DownloadPath = fi;
                    // The duration is estimated as the file length in bytes divided by 41133
                    // (integer division). For example, 411,330 bytes gives 10.
                    entry.DurationSec = (int)(fi.Length / 41133);

                    _processingEntries.Add(entry);

                    StartNextConversionsFromQueue();
                }
            }

            // Cleared even when the batch was empty, so the next drop starts fresh.
            _batchConversionFiles.Clear();
        }

        /// <summary>
        /// Finished entries are collected first and removed afterwards, since a list can't be
        /// changed while it is being enumerated.
        /// </summary>
        private void CleanUp()
        {
            List<Entry> finishedEntries = new List<Entry>();
            foreach (Entry entry in _processingEntries)
            {
                if (entry.IsFinished())
                {
                    finishedEntries.Add(entry);
                }
            }

            foreach (Entry entry in finishedEntries)
            {
                _processingEntries.Remove(entry);
            }
        }

        /// <summary>
        /// Unfinished entries are stopped, reset and written as an array with BinaryFormatter.
        /// FileMode.Create replaces an older session file. Finished entries are not saved, and with
        /// none unfinished no file is written.
        /// </summary>
        private void SaveSession()
        {
            List<Entry> entriesToSave = new List<Entry>();
            foreach (Entry entry in _processingEntries)
            {
                if (!entry.IsFinished())
                {
                    entry.Cancel(); //in case download is active then kill it.
                    entry.Reset();
                    entriesToSave.Add(entry);
                }
            }

            if (entriesToSave.Count > 0)
            {
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    Stream stream = new FileStream(SessionFilename, FileMode.Create, FileAccess.Write, FileShare.None);
                    formatter.Serialize(stream, entriesToSave.ToArray());
                    stream.Close();
                }
                catch (Exception ex)
                {
                    Logger.LogMessage("Error while trying to save session to: " + SessionFilename);
                    Logger.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Restores the saved entries in a reset state, wires their status events, queues them and
        /// deletes the file so they load only once. If anything throws, the error is logged and the
        /// file is kept.
        /// </summary>
        private void LoadSession()
        {
            if (File.Exists(SessionFilename))
            {
                try
                {
                    IFormatter formatter = new BinaryFormatter();
                    Entry[] entries;
                    using (Stream stream = new FileStream(SessionFilename, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        entries = (Entry[])formatter.Deserialize(stream);
                    }

                    foreach (Entry e in entries)
                    {
                        e.Reset();
                        e.PropertyChanged += entry_PropertyChanged;
                        _processingEntries.Add(e);
                    }

                    StartNextDownloadsFromQueue();
                    File.Delete(SessionFilename);
                }
                catch (Exception ex)
                {
                    Logger.LogMessage("Error while trying to load session from: " + SessionFilename);
                    Logger.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Opens the collector dialog for the given file names, or for none when null. If the
        /// dialog reports nothing to show, or throws while showing, nothing is queued. Otherwise
        /// its entries are queued and the form switches to the download view.
        /// </summary>
        private void ShowCollecter(string[] fileNames)
        {
            frmCollecter fc = new frmCollecter(fileNames);
            try
            {
                if (fc.ShowMe)
                {
                    fc.ShowDialog(this);
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Error while trying to show the collecter.");
                Logger.LogException(ex);
                return;
            }

            if (fc.Entries.Length > 0)
            {
                foreach (Entry e in fc.Entries)
                {
                    QueueDownload(e);
                }

                // If the download panel isn't showing yet, it is placed and the download button is
                // clicked so the bar shows the download view.
                if (!pDownload.Visible)
                {
                    pDownload.Location = new Point(9, 126);
                    pDownload.Height = 311;

                    pSearch.Hide();
                    pInfo.Hide();
                    pMammothHelp.Hide();
                    pDownload.Show();

                    _navButtonDownload.PerformClick();
                }

                HideAllScreens();
                dgvDownload.Show();
            }
        }

        /// <summary>
        /// Fills the provider combo with every provider except local files, leaving out
        /// mature-content ones unless chkPornMode is on. The all-providers item goes last, and the
        /// first provider is selected.
        /// </summary>
        private void CreateProviderComboList()
        {
            cmbProvider.Items.Clear();

            bool pornMode = ConfigManager.Instance.CurrentConfig.PornMode;

            foreach (EnumProvider e in Enum.GetValues(typeof(EnumProvider)))
            {
                if (e != EnumProvider.LocalFile)
                {
                    if (pornMode || !ProviderManager.Instance.ProviderList[(int)e].HasMatureContent)
                    {
                        cmbProvider.Items.Add(e);
                    }
                }
            }

            cmbProvider.Items.Add(_tokenAllProvider);
            cmbProvider.SelectedIndex = 0;
        }

        /// <summary>
        /// Replaces the autocomplete list with the terms saved in the config. No saved history
        /// leaves it empty.
        /// </summary>
        private void LoadSearchHistory()
        {
            txtSearch.AutoCompleteCustomSource = new AutoCompleteStringCollection();

            if (ConfigManager.Instance.CurrentConfig.SearchHistory != null)
            {
                foreach (string term in ConfigManager.Instance.CurrentConfig.SearchHistory)
                {
                    txtSearch.AutoCompleteCustomSource.Add(term);
                }
            }
        }

        /// <summary>
        /// Copies the autocomplete list back into the config, where it is written on close by
        /// SaveCurrentConfig.
        /// </summary>
        private void SaveSearchHistory()
        {
            if (txtSearch.AutoCompleteCustomSource != null)
            {
                List<string> history = new List<string>();
                foreach (string term in txtSearch.AutoCompleteCustomSource)
                {
                    history.Add(term);
                }

                ConfigManager.Instance.CurrentConfig.SearchHistory = history.ToArray();
            }
        }

        /// <summary>
        /// Shows the first selected result. With embedded preview on and player HTML available, it
        /// opens in a preview window sized for the provider; otherwise the watch URL opens in the
        /// default handler.
        /// </summary>
        private void ShowPreview()
        {
            if (dgvSearch.SelectedRows.Count > 0)
            {
                Entry entry = dgvSearch.SelectedRows[0].DataBoundItem as Entry;
                if (entry != null)
                {
                    Provider provider = ProviderManager.Instance.ProviderList[(int)entry.Provider];
                    string html = provider.GetPlayerHtml(entry);

                    if (ConfigManager.Instance.CurrentConfig.EmbPreview && !string.IsNullOrEmpty(html))
                    {
                        frmPreview frmPrev = new frmPreview(html, provider.PreviewSize, entry.Title);
                        frmPrev.Show();
                    }
                    else
                    {
                        Util.OpenWithHelperApp(provider.GetWatchUri(entry));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the embedded browser in the main area and loads the fixed browse page into it.
        /// </summary>
        private void cmbTBCBrowse_Click(object sender, EventArgs e)
        {
            HideAllScreens();
            wbrContainer.Show();
            wbrContainer.Navigate(UrlTBCBrowse);
        }
    }
}
