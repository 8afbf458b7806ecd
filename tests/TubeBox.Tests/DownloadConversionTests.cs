/*
 * Drives DownloadManager and ConversionManager end to end as frmMain starts them, waiting on their
 * completion events and recording each Status change of an entry. Each test instance points the
 * config's BaseFolder at a fresh temporary folder in the constructor, and Dispose restores the old
 * folder and deletes the new one. Input clips for conversion are made with the ffmpeg command
 * line, and results are checked by file paths, tags read with TagLib and the container name that
 * ffprobe reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TubeBox.ConfigurationComponent;
using TubeBox.ConverterComponent;
using TubeBox.DownloaderComponent;
using TubeBox.ProviderComponent;
using Xunit;

namespace TubeBox.Tests
{
    public class DownloadConversionTests : UiTest, IDisposable
    {
        /// <summary>
        /// The GUID keeps the folders of separate instances apart; xUnit creates a new instance for
        /// each test, so each test gets its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tubebox-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Read before the constructor changes it, since field initializers run first, so Dispose
        /// can put it back.
        /// </summary>
        private readonly string _baseFolder = ConfigManager.Instance.CurrentConfig.BaseFolder;

        public DownloadConversionTests()
        {
            ConfigManager.Instance.CurrentConfig.BaseFolder = _folder;
        }

        public void Dispose()
        {
            ConfigManager.Instance.CurrentConfig.BaseFolder = _baseFolder;
            Directory.Delete(_folder, true);
        }

        /// <summary>The statuses the entry goes through from now on, in order.</summary>
        private static List<EnumEntryStatus> Statuses(Entry entry)
        {
            var statuses = new List<EnumEntryStatus>();
            // The handler stays attached after this returns, so the list keeps growing with every
            // later status change; the lock covers changes raised from worker threads.
            entry.PropertyChanged += (s, e) => { if (e.PropertyName == "Status") lock (statuses) statuses.Add(entry.Status); };
            return statuses;
        }

        /// <summary>Starts the download as frmMain does and waits for DownloadComplete.</summary>
        private static void Download(Entry entry, Action<Entry> whileRunning = null)
        {
            var done = new ManualResetEvent(false);
            // Only the awaited entry sets the event, since the manager's event is raised for every
            // download.
            Action<Entry> handler = e => { if (e == entry) done.Set(); };
            DownloadManager.Instance.DownloadComplete += handler;
            try
            {
                List<EnumEntryStatus> statuses = Statuses(entry);
                DownloadManager.Instance.BeginInvokeStartDownload(entry);
                // After flushing, the first status change recorded must already be STATUS_PREPARE;
                // the whileRunning callback then runs while the transfer goes on.
                Ui.Flush();
                Assert.Equal(EnumEntryStatus.STATUS_PREPARE, statuses[0]);
                if (whileRunning != null) whileRunning(entry);
                // 30 seconds without DownloadComplete fails the test with a message instead of
                // hanging it.
                Assert.True(done.WaitOne(30000), "download did not end");
                Ui.Flush();
            }
            finally
            {
                DownloadManager.Instance.DownloadComplete -= handler;
            }
        }

        /// <summary>Starts the conversion as frmMain does and waits for ConversionComplete.</summary>
        private static void Convert(Entry entry, Action<Entry> whileRunning = null)
        {
            var done = new ManualResetEvent(false);
            Action<Entry> handler = e => { if (e == entry) done.Set(); };
            ConversionManager.Instance.ConversionComplete += handler;
            try
            {
                List<EnumEntryStatus> statuses = Statuses(entry);
                ConversionManager.Instance.StartConversion(entry);
                Ui.Flush();
                Assert.Equal(EnumEntryStatus.STATUS_CONVERT, statuses[0]);
                if (whileRunning != null) whileRunning(entry);
                Assert.True(done.WaitOne(60000), "conversion did not end");
            }
            finally
            {
                ConversionManager.Instance.ConversionComplete -= handler;
            }
        }

        private static string Ffmpeg(string arguments)
        {
            // -v error limits output to errors and -y overwrites an existing file; both streams
            // are read before WaitForExit, and a non-zero exit code fails the test showing that
            // output.
            var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + arguments)
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            Assert.True(p.ExitCode == 0, output);
            return output;
        }

        private Entry Downloaded(string title, int seconds)
        {
            Directory.CreateDirectory(_folder);
            string file = Path.Combine(_folder, title + ".flv");
            // Makes a test-pattern video with a 440 Hz tone for the given seconds, encoded as FLV
            // video with MP3 audio, named after the title as a download would be.
            Ffmpeg(string.Format("-f lavfi -i testsrc=size=320x240:rate=25 -f lavfi -i sine=frequency=440 -t {0} -c:v flv1 -c:a libmp3lame \"{1}\"", seconds, file));
            // The entry is set up as if its download had just completed, so Convert can start from
            // it.
            return new Entry { Title = title, DownloadPath = new FileInfo(file), DurationSec = seconds, Status = EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE };
        }

        [Fact]
        public void SearchResultIsDownloadedIntoTheFolderAndItsContainerFolder()
        {
            Entry found = ProviderTests.Search("glaciers", 1, EnumProvider.RedTube).Single();
            // Two clones of one result, one with a container name, show that the container adds a
            // subfolder named after it.
            Entry loose = (Entry)found.Clone();
            Entry inContainer = (Entry)found.Clone();
            inContainer.ContainerName = "Mix Tape";
            var percents = new List<int>();
            loose.PropertyChanged += (s, e) => { if (e.PropertyName == "ProgressPercent") lock (percents) percents.Add(loose.ProgressPercent); };

            Download(loose);
            Download(inContainer);

            Assert.Equal(EnumEntryStatus.STATUS_DOWNLOAD_COMPLETE, loose.Status);
            Assert.Equal(Path.Combine(_folder, "The Glaciers - Snow on the Tundra.flv"), loose.DownloadPath.FullName);
            // The file on disk must have the full size the entry reported, and more than two
            // distinct percentages show that progress was reported during the transfer.
            Assert.Equal(loose.SizeTotal, loose.DownloadPath.Length);
            Assert.True(percents.Distinct().Count() > 2, "progress moves");
            Assert.Equal(Path.Combine(_folder, "Mix Tape", "The Glaciers - Snow on the Tundra.flv"), inContainer.DownloadPath.FullName);
            Assert.True(inContainer.DownloadPath.Exists);
        }

        [Fact]
        public void DownloadEndsInErrorWithoutAddressOrFileAndKeepsACancel()
        {
            Entry noAddress = new Entry { Provider = EnumProvider.PornHub, ID = "ph1a2b05", Title = "No - File" };
            Download(noAddress);
            Assert.Equal(EnumEntryStatus.STATUS_ERROR_PREPARE, noAddress.Status);

            Entry gone = new Entry { Provider = EnumProvider.RedTube, ID = "1", Title = "Gone - File" };
            // The canned page gives a video address that does not exist, so preparing succeeds and
            // the download itself fails.
            using (new CannedWeb(new Dictionary<string, string> { { "www.redtube.com/1", "videoUrl='http://dl.example/missing.flv'" } }))
            {
                Download(gone);
            }
            Assert.Equal(EnumEntryStatus.STATUS_ERROR_DOWNLOAD, gone.Status);
            Assert.Equal("http://dl.example/missing.flv", gone.DownloadUri.AbsoluteUri);
            Assert.False(File.Exists(Path.Combine(_folder, "Gone - File.flv")));

            Entry cancelled = new Entry { Provider = EnumProvider.YouTube, ID = "tbMammoth01", Title = "Cancelled - Mid-way" };
            Download(cancelled, e =>
            {
                // Cancel only after some progress shows, so it hits a running transfer; the
                // partial file must then be gone.
                Assert.True(SpinWait.SpinUntil(() => e.ProgressPercent > 0, 20000));
                e.Cancel();
            });
            Assert.Equal(EnumEntryStatus.STATUS_CANCEL, cancelled.Status);
            Assert.False(File.Exists(Path.Combine(_folder, "Cancelled - Mid-way.flv")));
        }

        [Fact]
        public void Mp3IsTaggedWithArtistAndTitleAtTheChosenBitrate()
        {
            int bitrate = ConfigManager.Instance.CurrentConfig.Mp3Bitrate;
            ConfigManager.Instance.CurrentConfig.Mp3Bitrate = 64;
            try
            {
                Entry entry = Downloaded("Mammoth Brothers - Long Walk Home", 3);
                // ConversionType is an index into FfmpegConfigs, looked up by name.
                entry.ConversionType = ConversionManager.Instance.FfmpegConfigs.FindIndex(c => c.Name == "MP3");

                Convert(entry);

                Assert.Equal(EnumEntryStatus.STATUS_FINISH, entry.Status);
                Assert.Equal(".mp3", entry.MediaPath.Extension);
                using (TagLib.File mp3 = TagLib.File.Create(entry.MediaPath.FullName))
                {
                    // The artist comes from the part of the title before " - " and the title from
                    // the part after it.
                    Assert.Equal("Mammoth Brothers", mp3.Tag.FirstAlbumArtist.Trim());
                    Assert.Equal("Long Walk Home", mp3.Tag.Title);
                    Assert.Equal(64, mp3.Properties.AudioBitrate);
                }
            }
            finally
            {
                ConfigManager.Instance.CurrentConfig.Mp3Bitrate = bitrate;
            }
        }

        [Fact]
        public void EveryVideoFormatIsMadeAndNoConversionKeepsTheFile()
        {
            var formats = new Dictionary<string, string> { { "AVI", "avi" }, { "MPEG", "mpeg" }, { "MP4", "mp4" }, { "3GP", "3gp" } };
            // Index 0 is skipped: it is the no-conversion choice used at the end, followed by the
            // five named formats in this order.
            Assert.Equal(new[] { "MP3", "AVI", "MPEG", "MP4", "3GP" }, ConversionManager.Instance.FfmpegConfigs.Skip(1).Select(c => c.Name));
            foreach (var format in formats)
            {
                Entry entry = Downloaded("Clip " + format.Key, 2);
                entry.ConversionType = ConversionManager.Instance.FfmpegConfigs.FindIndex(c => c.Name == format.Key);
                Convert(entry);
                Assert.Equal(EnumEntryStatus.STATUS_FINISH, entry.Status);
                Assert.Equal("." + format.Value, entry.MediaPath.Extension);
                string probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries format=format_name -of csv=p=0 \"" + entry.MediaPath.FullName + "\"")
                    { UseShellExecute = false, RedirectStandardOutput = true }).StandardOutput.ReadToEnd();
                // For MP4 and 3GP, ffprobe reports the shared mov/mp4 demuxer name, which contains
                // mp4.
                Assert.Contains(format.Key == "MPEG" ? "mpeg" : format.Value == "avi" ? "avi" : "mp4", probe);
            }

            Entry kept = Downloaded("Kept - As Is", 1);
            kept.ConversionType = 0;
            Convert(kept);
            Assert.Equal(EnumEntryStatus.STATUS_FINISH, kept.Status);
            Assert.Equal(kept.DownloadPath.FullName, kept.MediaPath.FullName);
        }

        [Fact]
        public void BrokenInputEndsInErrorAndACancelStaysCancelled()
        {
            Directory.CreateDirectory(_folder);
            string broken = Path.Combine(_folder, "Broken - Input.flv");
            File.WriteAllText(broken, "no video here");
            // ConversionType 2 is AVI by the order asserted above; a text file named as FLV makes
            // ffmpeg fail.
            Entry bad = new Entry { Title = "Broken - Input", DownloadPath = new FileInfo(broken), ConversionType = 2 };
            Convert(bad);
            Assert.Equal(EnumEntryStatus.STATUS_ERROR_CONVERT, bad.Status);

            // A 60-second clip leaves time to cancel while the converter runs; ConProc being set
            // marks that its process has started.
            Entry cancelled = Downloaded("Long - Clip", 60);
            cancelled.ConversionType = 2;
            Convert(cancelled, e =>
            {
                Assert.True(SpinWait.SpinUntil(() => e.ConProc != null, 20000));
                e.Cancel();
            });
            Assert.Equal(EnumEntryStatus.STATUS_CANCEL, cancelled.Status);
        }
    }
}
