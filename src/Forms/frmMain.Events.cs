/*
 * Event handlers for the main form. They start searches and page through results, send selected
 * rows to the download queue, and keep the queue moving when a download or conversion finishes.
 * They also write an M3U playlist once every entry of a container is done, refresh the ad banner
 * and the scrolling credits, and fill the preview panel with the selected entry. Handlers that
 * background components may call, such as OnConversionComplete, reach the UI through `_syncCtx`.
 * Queue changes go through StartNextDownloadsFromQueue and StartNextConversionsFromQueue, which
 * read the statuses in `_processingEntries`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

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
    public partial class frmMain
    {
        /// <summary>
        /// Controls that take the main content area right of the navigation bar. HideAllScreens
        /// hides them, and PlaceAdsBanner shifts them down under the banner.
        /// </summary>
        private Control[] _screens;

        #region search tab background

        /// <summary>
        /// Pressing Return in the search box starts a new search from page 1, just like the search
        /// button.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // A new query always restarts at page 1; paging only moves CurrentPage for the
                // query already in the box.
                CurrentPage = 1;
                StartSearch();
            }
        }

        private void cmbPreview_Click(object sender, EventArgs e)
        {
            ShowPreview();
        }

        private void cmbStartSearch_Click(object sender, EventArgs e)
        {
            CurrentPage = 1;
            StartSearch();
        }

        private void cmbPrevPage_Click(object sender, EventArgs e)
        {
            // Paging needs a non-empty query, and page 1 is the floor: from page 1, CurrentPage -
            // 1 is 0, so nothing happens.
            if (!string.IsNullOrEmpty(txtSearch.Text) && CurrentPage - 1 > 0)
            {
                CurrentPage--;
                StartSearch();
            }
        }

        private void cmbNextPage_Click(object sender, EventArgs e)
        {
            // The Int32.MaxValue check can never fail for an int, so in practice only the
            // empty-query check stops paging forward.
            if (!string.IsNullOrEmpty(txtSearch.Text) && CurrentPage + 1 <= Int32.MaxValue)
            {
                CurrentPage++;
                StartSearch();
            }
        }

        #endregion

        #region download tab background

        private void cmbDownload_Click(object sender, EventArgs e)
        {
            // The menu items were added in CustomInitializeComponent, one per conversion config,
            // and each carries its index in Tag. Picking one calls tsmiDownload_Click.
            ctxSelectDownloadType.Show(Control.MousePosition);
        }

        private void cmbOpenDownloadFolder_Click(object sender, EventArgs e)
        {
            Util.OpenWithHelperApp(ConfigManager.Instance.CurrentConfig.BaseFolder);
        }

        /// <summary>
        /// Shared by the cancel button and the grid's context menu item. Every selected row in the
        /// download grid is cancelled, not just the first.
        /// </summary>
        private void CancelDownload_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvDownload.SelectedRows)
            {
                Entry entry = (Entry)row.DataBoundItem;
                entry.Cancel();
            }
        }

        private void CleanUp_Click(object sender, EventArgs e)
        {
            CleanUp();
        }

        #endregion

        #region image-button

        /// <summary>
        /// Keeps room for a button's left-aligned image by padding its caption with leading spaces
        /// each time the text changes, for example when UpdateUI relabels it.
        /// </summary>
        private void ImageButton_TextChanged(object sender, EventArgs e)
        {
            Button cmb = (Button)sender;
            // Setting Text below raises TextChanged again. Without detaching first, the handler
            // would call itself and keep prepending spaces without end.
            cmb.TextChanged -= _eventHandlerImageButton_TextChanged; //Unregister event
            cmb.Text = "          " + cmb.Text;
            cmb.TextChanged += _eventHandlerImageButton_TextChanged; //Register event
        }

        #endregion

        #region context menus
        private void tsmiCopyDownloadUrl_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used. Nothing is copied when no download URI has been
            // set yet.
            if (dgvDownload.SelectedRows.Count > 0)
            {
                Entry entry = dgvDownload.SelectedRows[0].DataBoundItem as Entry;
                if (entry != null && entry.DownloadUri != null)
                {
                    Clipboard.SetText(entry.DownloadUri.AbsoluteUri);
                }
            }
        }

        private void tsmiCopyWatchUrl_Click(object sender, EventArgs e)
        {
            if (dgvDownload.SelectedRows.Count > 0)
            {
                Entry entry = dgvDownload.SelectedRows[0].DataBoundItem as Entry;
                if (!string.IsNullOrEmpty(entry.ID))
                {
                    // The entry's Provider enum value is used as an index into ProviderList to
                    // find the provider that builds the watch URL.
                    Clipboard.SetText(ProviderManager.Instance.ProviderList[(int)entry.Provider].GetWatchUri(entry));
                }
            }
        }

        private void tsmiConvert_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            // Tag holds the conversion-config index set when the menu was built. It picks the
            // output format for every file in the pending batch.
            StartBatchConversion((int)tsmi.Tag);
        }

        private void tsmiDownload_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            QueueDownload((int)tsmi.Tag);
        }

        private void tsmiRestartEntry_Click(object sender, EventArgs e)
        {
            if (dgvDownload.SelectedRows.Count > 0)
            {
                Entry entry = dgvDownload.SelectedRows[0].DataBoundItem as Entry;
                if (entry != null)
                {
                    // Reset puts the entry back into a state the queue methods pick up again, and
                    // both queues are pumped so it can restart at once if a slot is free.
                    entry.Reset();
                    StartNextDownloadsFromQueue();
                    StartNextConversionsFromQueue();
                }
            }
        }
        #endregion

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Save session when downloads are active or pending.
            if ((GetActiveDownloads() + GetPendingDownloads()) > 0)
            {
                // Yes saves the unfinished entries and closes. No closes without saving. Cancel
                // aborts the close and skips saving history and config.
                DialogResult result = MessageBox.Show(I18N.Instance.GetLocalizedString("Msg_DownloadsPending"), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    SaveSession();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // This runs on every close that isn't cancelled, whether or not a session was saved.
            SaveSearchHistory();
            ConfigManager.Instance.SaveCurrentConfig();
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Command-line arguments given to the constructor are replayed here, once the form is
            // on screen, so the collector dialog has a visible owner. The array is then emptied so
            // a later Shown cannot replay them.
            SetNewArgs(_savedArgs);
            _savedArgs = new string[0];
        }

        /// <summary>
        /// Builds the keyword list for keyword-enabled ad URLs by picking five random
        /// search-history terms, with repeats possible, joined by commas. If the history is empty,
        /// the result is an empty string.
        /// </summary>
        private string CollectKeywords()
        {
            string keywords = string.Empty;

            if (txtSearch.AutoCompleteCustomSource != null && txtSearch.AutoCompleteCustomSource.Count > 0)
            {
                try
                {
                    int len = txtSearch.AutoCompleteCustomSource.Count;
                    for (int i = 0; i < 5; i++)
                    {
                        keywords += txtSearch.AutoCompleteCustomSource[_rnd.Next(len)] + ",";
                    }
                    // Drops the trailing comma left by the last loop pass, so "a,b,c,d,e," becomes
                    // "a,b,c,d,e".
                    keywords = keywords.Remove(keywords.Length - 1);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    // If anything in the loop throws, the fixed default list is used instead.
                    keywords = AdsDefaultKeywords;
                }
            }

            return keywords;
        }

        /// <summary>
        /// Runs every 90 seconds once PlaceAdsBanner enables the timer. PlaceAdsBanner also calls
        /// it directly with null arguments.
        /// </summary>
        private void tmrAdsRefresh_Tick(object sender, EventArgs e)
        {
            // The banner is fetched outside the delegate; only the browser update goes through
            // `_syncCtx`.
            AdConfig ad = AdsManager.Instance.GetNextBanner();

            _syncCtx.Send(unusedObject =>
           {
               try
               {
                   // URL banners are navigated to, with random history keywords appended when the
                   // config asks for them. Inline banners are wrapped into a page with the given
                   // margins and loaded as document text.
                   if (ad.IsUrl)
                   {
                       if (ad.Keywords)
                       {
                           wbrAds.Navigate(ad.HTML + CollectKeywords());
                       }
                       else
                       {
                           wbrAds.Navigate(ad.HTML);
                       }
                   }
                   else
                   {
                       wbrAds.DocumentText = Util.WrapHtml(ad.HTML, ad.MarginTop, ad.MarginLeft);
                   }
               }
               catch (Exception ex)
               {
                   Logger.LogMessage("Error while trying to update banner.");
                   Logger.LogException(ex);
               }

           }, null);
        }

        /// <summary>
        /// An empty handler still counts as handling the event, so the grid shows no error dialog
        /// when a bound value can't be displayed.
        /// </summary>
        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Makes a mouse press, including a right click, move the current cell to the clicked row.
        /// With full-row selection, the context menu then acts on that row.
        /// </summary>
        private void dgvDownload_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                // Header clicks give a -1 row or column index and are skipped by the guard above.
                dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
        }

        private void dgvSearch_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void dgvDownload_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column is matched by DisplayIndex, so this assumes the display order matches the
            // column order. The bound ConversionType value is an int index into FfmpegConfigs,
            // shown here as that config's name.
            if (e.ColumnIndex == dgvTbDownloadCType.DisplayIndex)
            {
                e.Value = ConversionManager.Instance.FfmpegConfigs[(int)e.Value].Name;
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == dgvTbDownloadStatus.DisplayIndex)
            {
                // The status enum's string form is the localization key, so each status shows in
                // the current language.
                e.Value = I18N.Instance.GetLocalizedString(e.Value.ToString());
                e.FormattingApplied = true;
            }
        }

        private void dgvSearch_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ShowPreview();
        }

        /// <summary>
        /// Places the banner in the top-left corner and moves every screen and the navigation bar
        /// down by AdsHeight + ControlBoarderDistance (90 + 8 = 98 px) so nothing overlaps it.
        /// </summary>
        private void PlaceAdsBanner()
        {
            wbrAds.Top = ControlBoarderDistance;
            wbrAds.Left = ControlBoarderDistance;
            wbrAds.Width = AdsWidth;
            wbrAds.Height = AdsHeight;

            //Place controls under the banner
            foreach (Control c in _screens)
            {
                c.Top += AdsHeight + ControlBoarderDistance;
            }
            _navigationBar.Top += AdsHeight + ControlBoarderDistance;

            //Enable Ads
            wbrAds.Visible = true;
            tmrAdsRefresh.Enabled = true;

            // Loads the first banner at once instead of waiting for the first timer tick.
            tmrAdsRefresh_Tick(null, null);
        }

        /// <summary>
        /// The height left for a full-height control once the top and bottom margins, the status
        /// strip and the banner band are taken out. For example, a client height of 786 and a strip
        /// of 22 give 786 - 16 - 22 - 98 = 650.
        /// </summary>
        private int GetControlMaxHeight()
        {
            int bannerHeight = AdsHeight + ControlBoarderDistance;
            int formHeight = ClientRectangle.Height - (ControlBoarderDistance * 2) - sStrip.Height - bannerHeight;

            return formHeight;
        }

        private DataGridViewHeaderBorderStyle GetProperColumnHeadersBorderStyle()
        {
            // The system message-box font name is the only test used to pick the header style.
            if (SystemFonts.MessageBoxFont.Name == "Segoe UI") // is windows 7 default theme?
            {
                return DataGridViewHeaderBorderStyle.None;
            }
            else
            {
                return DataGridViewHeaderBorderStyle.Raised;
            }
        }

        /// <summary>
        /// Moves the credits label up one pixel per tick (every 35 ms). Once it has scrolled fully
        /// above the panel (Top &lt; -Height), it restarts from the panel's bottom edge.
        /// </summary>
        private void tmrScroller_Tick(object sender, EventArgs e)
        {
            lblScroller.Top -= 1;
            if (lblScroller.Top < -lblScroller.Height)
            {
                lblScroller.Top = pScroller.Height;
            }
        }

        private void LinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel lb = (LinkLabel)sender;

            // A link text containing "@" is treated as an e-mail address and opened through a
            // mailto: URI. Any other text is opened as given.
            if (lb.Text.Contains("@"))
            {
                Util.OpenWithHelperApp("mailto:" + lb.Text);
            }
            else
            {
                Util.OpenWithHelperApp(lb.Text);
            }
        }

        private void frmMain_Resize(object sender, EventArgs e)
        {
            UpdateOptionsPosition();

            try
            {
                // Resetting the count to the total makes the bar lay out all buttons again after a
                // resize. Failures are logged so resizing never throws.
                _navigationBar.DisplayedButtonCount = _navigationBar.NavigateBarButtons.Count;
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Error while arranging NavBarButtons during resize.");
                Logger.LogException(ex);
            }
        }

        private void wbrAds_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        private void cmbCollecter_Click(object sender, EventArgs e)
        {
            ShowCollecter(null);
        }

        /// <summary>
        /// A finished download frees a download slot and may leave an entry waiting to be
        /// converted, so both queues are pumped.
        /// </summary>
        private void OnDownloadComplete(Entry entry)
        {
            StartNextDownloadsFromQueue();
            StartNextConversionsFromQueue();
        }

        /// <summary>
        /// Pumps the conversion queue, then writes the container playlist and handles the shutdown
        /// option. Callers may be background threads; the form is only closed through `_syncCtx`.
        /// </summary>
        private void OnConversionComplete(Entry entry)
        {
            StartNextConversionsFromQueue();

            // Takes the same lock on this that the Synchronized queue methods use, so the list
            // isn't reordered by them while it is scanned.
            lock (this)
            {
                if (entry != null && !string.IsNullOrEmpty(entry.ContainerName))
                {
                    List<Entry> containerEntries = new List<Entry>();
                    string containerName = entry.ContainerName;
                    foreach (Entry e in _processingEntries)
                    {
                        if (containerName.Equals(e.ContainerName))
                        {
                            if (e.IsFinished())
                            {
                                containerEntries.Add(e);
                            }
                            else
                            {
                                // If any entry of the same container is still unfinished, no
                                // playlist is written. This return also leaves the whole method,
                                // so the shutdown check below is skipped for this call.
                                return;
                            }
                        }
                    }
                    // The playlist goes into the folder of the entry that just finished and lists
                    // the container's entries in their queue order.
                    CreateM3UPlaylist(containerName, entry.MediaPath.DirectoryName, containerEntries);
                }
            }

            //Do shutdown when checked by user and no active or pending tasks are left.
            if (ShutdownOnComplete)
            {
                // Shutdown only happens once every entry in the list is finished. A single
                // unfinished one ends the check.
                foreach (Entry e in _processingEntries)
                {
                    if (!e.IsFinished())
                    {
                        //one or more downloads pending or running
                        return;
                    }
                }

                // Closing runs through the normal FormClosing path. With nothing unfinished, that
                // path only saves history and config.
                _syncCtx.Send(e => Close(), null);
            }
        }

        /// <summary>
        /// Writes an extended M3U file named after the container. Each entry gets a duration of 0
        /// and a path relative to the playlist folder.
        /// </summary>
        private void CreateM3UPlaylist(string name, string folder, List<Entry> containerEntries)
        {
            string playlistFilename = Path.Combine(folder, name + ".m3u");
            FileStream fs = null;
            StreamWriter sw = null;
            try
            {
                // CreateNew throws if the file already exists. The catch below logs it, so an
                // existing playlist is never overwritten.
                fs = new FileStream(playlistFilename, FileMode.CreateNew);
                sw = new StreamWriter(fs, Encoding.UTF8);
                sw.WriteLine("#EXTM3U");

                foreach (Entry entry in containerEntries)
                {
                    sw.WriteLine("#EXTINF:0," + entry.Title);
                    sw.WriteLine(entry.MediaPath.Name);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Error while creating M3U playlist (" + playlistFilename + ")");
                Logger.LogException(ex);
            }
            finally
            {
                if (sw != null)
                {
                    // Closing the writer also closes the underlying file stream.
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Public entry point for a new set of arguments. It goes through `_syncCtx` so the
        /// collector dialog is shown on the UI thread.
        /// </summary>
        public void SetNewArgs(string[] args)
        {
            _syncCtx.Send(unusedObj =>
            {
                ShowCollecter(args);
            }, null);
        }

        private void UpdateFancyEntry(Entry entry)
        {
            if (entry != null)
            {
                lblFETitle.Text = entry.Title;
                lblFERuntime.Text = entry.Duration;
                lblFEDescription.Text = entry.Description;

                //Update Stars
                float rating = entry.Rating;
                // Fills the five stars from the rating. A whole point gives a full star and at
                // least a half point gives a half star. For example, 3.7 gives full, full, full,
                // half (0.2 is left), then off.
                for (int i = 0; i < _FEStars.Length; i++)
                {
                    if (rating >= 1.0f)
                    {
                        _FEStars[i].Image = Resources.IMG32_STAR;
                        rating -= 1.0f;
                    }
                    else if (rating >= 0.5f)
                    {
                        _FEStars[i].Image = Resources.IMG32_STAR_HALF;
                        rating -= 0.5f;
                    }
                    else
                    {
                        _FEStars[i].Image = Resources.IMG32_STAR_OFF;
                    }
                }

                // The entry is stored in Tag for pbFEThumb_Paint, and Refresh repaints the
                // thumbnail at once.
                pbFEThumb.Tag = entry;
                pbFEThumb.Refresh();
            }
        }

        /// <summary>
        /// Creates the five star labels used by UpdateFancyEntry, side by side at 32-pixel steps
        /// starting at x = 286, and fills the panel with placeholder text.
        /// </summary>
        private void SetupFancyEntry()
        {
            _FEStars = new Label[5];

            for (int i = 0; i < _FEStars.Length; i++)
            {
                _FEStars[i] = new Label();
                pFancyEntry.Controls.Add(_FEStars[i]);
                _FEStars[i].Size = new Size(32, 32);
                _FEStars[i].Location = new Point(16 + 270 + (i * 32), 34);
                _FEStars[i].Visible = true;
                _FEStars[i].Image = Resources.IMG32_STAR_OFF;
            }

            lblFETitle.Text = "TubeBox! TV";
            lblFERuntime.Text = "00:00";
            lblFEDescription.Text = I18N.Instance.GetLocalizedString("Help_TubeBoxTV");
        }

        private void pbFEThumb_Paint(object sender, PaintEventArgs e)
        {
            Entry entry = pbFEThumb.Tag as Entry;
            if (entry != null && entry.Thumbnail != null)
            {
                // The thumbnail is drawn first into a 120x90 box at (16, 40), so the TV frame
                // drawn next lies on top of it.
                e.Graphics.DrawImage(entry.Thumbnail, 16, 40, 120, 90);
            }

            e.Graphics.DrawImage(Resources.TV, 0, 0, Resources.TV.Width, Resources.TV.Height);
        }

        private void dgvSearch_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvSearch.SelectedRows.Count > 0)
            {
                // Only the first selected row drives the preview panel.
                Entry entry = dgvSearch.SelectedRows[0].DataBoundItem as Entry;
                if (entry != null)
                {
                    UpdateFancyEntry(entry);
                }
            }
        }
    }
}
