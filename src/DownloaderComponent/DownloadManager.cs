/*
 * Fetches each entry's media file. BeginInvokeStartDownload marks the entry and runs StartDownload
 * on a thread-pool thread. StartDownload asks the entry's provider for the file address, picks a
 * target file name and starts an asynchronous WebClient download, which it keeps on
 * entry.WebClient. The progress and completion callbacks change the entry under a lock on the
 * entry itself, so a late progress event cannot overwrite the final state. A cancel is noticed
 * through entry.Canceled after the address lookup and again when the download ends.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

using TubeBox.ConfigurationComponent;
using TubeBox.ExceptionHandling;
using TubeBox.ProviderComponent;

namespace TubeBox.DownloaderComponent
{
    /// <summary>
    /// Downloads entries with their own WebClient: the provider gives the file's address, the
    /// file lands in the download folder. Every download, finished, failed or cancelled, ends with
    /// DownloadComplete.
    /// </summary>
    class DownloadManager
    {
        /// <summary>
        /// The single instance, built when the type is initialized.
        /// </summary>
        private static readonly DownloadManager _instance = new DownloadManager();

        /// <summary>
        /// Held so that its BeginInvoke can run StartDownload on the thread pool.
        /// </summary>
        private readonly DelegateStartDownload _delegateStartDownload;

        public static DownloadManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Raised on a pool thread or on the WebClient's completion thread, not necessarily the UI
        /// thread.
        /// </summary>
        public event Action<Entry> DownloadComplete;

        private DownloadManager()
        {
            _delegateStartDownload = new DelegateStartDownload(StartDownload);
        }

        /// <summary>
        /// Takes the entry out of the queue (STATUS_PREPARE) before it returns; looking up the
        /// address and downloading run on a thread-pool thread.
        /// </summary>
        public void BeginInvokeStartDownload(Entry entry)
        {
            entry.Status = EnumEntryStatus.STATUS_PREPARE;
            // EndInvoke in the callback completes the asynchronous call.
            _delegateStartDownload.BeginInvoke(entry, ar => _delegateStartDownload.EndInvoke(ar), null);
        }

        private void StartDownload(Entry entry)
        {
            string uri = null;
            try
            {
                // ProviderList is indexed by the EnumProvider value. A provider that throws is
                // logged and then treated like one that returns no address.
                uri = ProviderManager.Instance.ProviderList[(int)entry.Provider].GetDownloadUri(entry);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }

            // Checked after the lookup, which can take a network round trip, and before any folder
            // or file is created.
            if (entry.Canceled)
            {
                OnDownloadComplete(entry);
                return;
            }

            // Null and empty both mean the provider found nothing; this is reported as a prepare
            // error.
            if (string.IsNullOrEmpty(uri))
            {
                entry.Status = EnumEntryStatus.STATUS_ERROR_PREPARE;
                ExceptionHandler.HandleException(new DownloadException(entry, "No download address found for " + entry));
                OnDownloadComplete(entry);
                return;
            }

            try
            {
                // A malformed address makes new Uri throw; the catch below reports it as a
                // download error.
                entry.DownloadUri = new Uri(uri);
                string fileName = GetTargetFilename(entry);

                // The client is kept on the entry so that a cancel can reach the running download.
                WebClient wc = new WebClient();
                wc.DownloadProgressChanged += (sender, e) => UpdateProgress(entry, e);
                wc.DownloadFileCompleted += (sender, e) => DownloadFileCompleted(entry, fileName, e);
                entry.WebClient = wc;

                // Start time and status are set before DownloadFileAsync, so the first progress
                // event already sees STATUS_DOWNLOAD and a start time.
                entry.DownloadStartTime = Environment.TickCount;
                entry.Status = EnumEntryStatus.STATUS_DOWNLOAD;
                Logger.LogMessage(String.Format("Starting download: {0} -> {1}", uri, fileName));
                wc.DownloadFileAsync(entry.DownloadUri, fileName);
            }
            catch (Exception ex)
            {
                entry.Status = EnumEntryStatus.STATUS_ERROR_DOWNLOAD;
                ExceptionHandler.HandleException(new DownloadException(entry, ex.Message));
                OnDownloadComplete(entry);
            }
        }

        /// <summary>
        /// The title made safe as file name, in the download folder, or in a sub-folder named
        /// after the entry's container; the extension is the address's, .flv when it has none.
        /// </summary>
        private static string GetTargetFilename(Entry entry)
        {
            string folder = ConfigManager.Instance.CurrentConfig.BaseFolder;
            if (!string.IsNullOrEmpty(entry.ContainerName))
            {
                // Example: BaseFolder C:\Videos and a container name give C:\Videos\<validated
                // name>; CreateDirectory does nothing when the folder exists.
                folder = Path.Combine(folder, Util.ValidatePathname(entry.ContainerName));
                Directory.CreateDirectory(folder);
            }

            string extension = Path.GetExtension(entry.DownloadUri.AbsolutePath);
            if (string.IsNullOrEmpty(extension))
            {
                extension = ".flv";
            }

            // Util.CheckFilename decides the final full path.
            string name = Util.ValidateFilename(Util.RemoveUnicodeCharacters(entry.Title)).Trim();
            return Util.CheckFilename(Path.Combine(folder, name + extension));
        }

        /// <summary>
        /// Progress events come on pool threads and can arrive after the completion: once the
        /// entry has left STATUS_DOWNLOAD, its final values stand.
        /// </summary>
        private static void UpdateProgress(Entry entry, DownloadProgressChangedEventArgs e)
        {
            lock (entry)
            {
                // Events that arrive after the completion handler has changed the status are
                // ignored.
                if (entry.Status != EnumEntryStatus.STATUS_DOWNLOAD)
                {
                    return;
                }

                entry.SizeTotal = e.TotalBytesToReceive;
                entry.ProgressPercent = e.ProgressPercentage;
                // WebClient reports -1 when the total is unknown; Math.Max keeps that from showing
                // as a negative size.
                entry.ProgressSize = String.Format("{0} MB / {1} MB", Util.ToMb(e.BytesReceived), Util.ToMb(Math.Max(0, e.TotalBytesToReceive)));

                // Example: 2,048,000 bytes in 4000 ms is 2000 KB / 4 s = 500.0 KB/s. The elapsedMs
                // > 0 test avoids dividing by zero in the first millisecond.
                int elapsedMs = Environment.TickCount - entry.DownloadStartTime;
                if (elapsedMs > 0)
                {
                    entry.DownloadSpeed = String.Format("{0:0.0} KB/s", e.BytesReceived / 1024.0 / (elapsedMs / 1000.0));
                }
            }
        }

        private void DownloadFileCompleted(Entry entry, string fileName, AsyncCompletedEventArgs e)
        {
            // Takes the same lock as UpdateProgress, so a progress event either runs before the
            // status changes or sees the new status and returns.
            lock (entry)
            {
                entry.DownloadSpeed = string.Empty;
                // e.Cancelled comes from the WebClient being cancelled, entry.Canceled from the
                // entry; either one counts as a cancel.
                if (e.Cancelled || entry.Canceled)
                {
                    // Entry.Cancel has set STATUS_CANCEL; the partial file goes.
                    TryDelete(fileName);
                }
                else if (e.Error != null)
                {
                    // The partial file of a failed download is removed before the error is shown.
                    entry.Status = EnumEntryStatus.STATUS_ERROR_DOWNLOAD;
                    TryDelete(fileName);
                    ExceptionHandler.HandleException(new DownloadException(entry, e.Error.Message));
                }
                else
                {
                    entry.DownloadPath = new FileInfo(fileName);
                    entry.ProgressPercent = 100;
                    entry.Status = EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE;
                }
            }

            // Raised outside the lock, so handlers do not run while the entry is locked.
            OnDownloadComplete(entry);
        }

        /// <summary>
        /// Failures are only logged, so cleanup never stops the completion from being reported.
        /// </summary>
        private static void TryDelete(string fileName)
        {
            try
            {
                File.Delete(fileName);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);
            }
        }

        private void OnDownloadComplete(Entry entry)
        {
            // The local copy keeps a listener that unsubscribes on another thread from turning the
            // delegate null between the check and the call.
            Action<Entry> handler = DownloadComplete;
            if (handler != null)
            {
                handler(entry);
            }
        }

        private delegate void DelegateStartDownload(Entry entry);
    }
}
