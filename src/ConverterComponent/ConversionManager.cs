/*
 * Turns each downloaded entry into the chosen format by running ffmpeg as a child process on a
 * background thread of its own. StartConversion marks the entry and starts the worker. Convert
 * picks the FfmpegConfig by the entry's ConversionType and builds the output path. RunFfmpeg fills
 * in bitrate and volume from the current configuration, starts ffmpeg and turns its progress lines
 * into ProgressPercent through UpdateProgress. The ffmpeg path is searched once, when the single
 * instance is built, and is shared by all conversions; ConversionComplete is raised on the worker
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using TubeBox.ConfigurationComponent;
using TubeBox.ExceptionHandling;
using TubeBox.Language;

namespace TubeBox.ConverterComponent
{
    /// <summary>
    /// Converts downloaded files with ffmpeg, each in its own process (entry.ConProc) on a worker
    /// thread. Every conversion, finished, failed or cancelled, ends with ConversionComplete.
    /// </summary>
    class ConversionManager
    {
        /// <summary>
        /// Built when the type is initialized, so the ffmpeg search, and any missing-ffmpeg message
        /// box, happen then.
        /// </summary>
        private static readonly ConversionManager _instance = new ConversionManager();

        /// <summary>
        /// ffmpeg's -progress output: the position reached, in microseconds.
        /// </summary>
        private readonly Regex _rxProgress = new Regex(@"^out_time_ms=(?<us>\d+)", RegexOptions.Compiled);

        /// <summary>
        /// Null when no ffmpeg was found; Convert then ends each conversion that needs ffmpeg with
        /// Error_NoFfmpegFound.
        /// </summary>
        private readonly string _ffmpegPath;

        public static ConversionManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Raised from the worker thread at the end of Convert, not on the UI thread.
        /// </summary>
        public event Action<Entry> ConversionComplete;

        /// <summary>
        /// Index 0 keeps the downloaded file; the index is what Entry.ConversionType holds.
        /// </summary>
        public List<FfmpegConfig> FfmpegConfigs { get; private set; }

        private ConversionManager()
        {
            // The list order fixes the ConversionType numbers: 1 is MP3, 5 is 3GP. Only the MP3
            // arguments hold placeholders.
            FfmpegConfigs = new List<FfmpegConfig>
            {
                new FfmpegConfig(null, null, null),
                new FfmpegConfig("MP3", ".mp3", "-vn -acodec libmp3lame -ab %bitrate%k -af volume=%volume%"),
                new FfmpegConfig("AVI", ".avi", "-vcodec mpeg4 -acodec libmp3lame -ab 128k"),
                new FfmpegConfig("MPEG", ".mpeg", "-vcodec mpeg2video -acodec mp2 -ab 192k"),
                new FfmpegConfig("MP4", ".mp4", "-vcodec mpeg4 -acodec aac -ab 128k"),
                new FfmpegConfig("3GP", ".3gp", "-vcodec h263 -s 176x144 -r 15 -acodec aac -ac 1 -ar 22050 -ab 32k")
            };

            // A missing ffmpeg shows an error box but still builds the manager, so entries that
            // keep the downloaded file still complete.
            _ffmpegPath = FindFfmpeg();
            if (_ffmpegPath == null)
            {
                Logger.LogMessage("No ffmpeg found beside TubeBox! or on the PATH.");
                MessageBox.Show(I18N.Instance.GetLocalizedString("Error_NoFfmpegFound"), Util.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The ffmpeg beside the program first, then the first one on the PATH; null when none.
        /// </summary>
        private static string FindFfmpeg()
        {
            // The program folder comes before every PATH folder. An unset PATH adds one empty
            // entry, and Path.Combine turns that into the bare name, looked up in the current
            // directory.
            List<string> folders = new List<string> { Application.StartupPath };
            folders.AddRange((Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator));

            foreach (string folder in folders)
            {
                // Within one folder ffmpeg.exe is tried before the bare name, so a folder holding
                // both yields the .exe.
                foreach (string name in new[] { "ffmpeg.exe", "ffmpeg" })
                {
                    // Path.Combine throws ArgumentException for characters that are invalid in
                    // paths, and a PATH entry can hold them.
                    try
                    {
                        string candidate = Path.Combine(folder, name);
                        if (File.Exists(candidate))
                        {
                            return candidate;
                        }
                    }
                    catch (ArgumentException)
                    {
                        // a malformed PATH entry is skipped
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the entry out of the conversion queue (STATUS_CONVERT) before it returns; the
        /// conversion itself runs on a worker thread.
        /// </summary>
        public void StartConversion(Entry entry)
        {
            // ProgressPercent goes back to 0 because the finished download left it at 100.
            entry.Status = EnumEntryStatus.STATUS_CONVERT;
            entry.ProgressPercent = 0;

            // A background thread does not keep the program running at exit.
            Thread worker = new Thread(() => Convert(entry));
            worker.IsBackground = true;
            worker.Start();
        }

        private void Convert(Entry entry)
        {
            // ConversionType indexes FfmpegConfigs; for example 1 picks MP3 and 0 keeps the
            // downloaded file.
            FfmpegConfig config = FfmpegConfigs[entry.ConversionType];

            // The downloaded file itself becomes the media file without running ffmpeg, so this
            // path works even when ffmpeg was not found.
            if (config.IsNoConversion)
            {
                entry.MediaPath = entry.DownloadPath;
                entry.ProgressPercent = 100;
                entry.Status = EnumEntryStatus.STATUS_FINISH;
                OnConversionComplete(entry);
                return;
            }

            // Same folder and base name as the download, with the config's extension:
            // C:\Videos\clip.flv becomes C:\Videos\clip.mp3 before Util.CheckFilename.
            string output = Path.Combine(entry.DownloadPath.DirectoryName,
                Path.GetFileNameWithoutExtension(entry.DownloadPath.Name) + config.Extension);
            // Set before RunFfmpeg, which passes MediaPath to ffmpeg as its output file.
            entry.MediaPath = new FileInfo(Util.CheckFilename(output));

            try
            {
                // Checked inside the try, so a missing ffmpeg ends like any other failure:
                // STATUS_ERROR_CONVERT, a handled exception, then ConversionComplete.
                if (_ffmpegPath == null)
                {
                    throw new ConversionException(entry, I18N.Instance.GetLocalizedString("Error_NoFfmpegFound"));
                }

                // Blocks this worker thread until ffmpeg exits.
                int exitCode = RunFfmpeg(entry, config);

                // A cancel wins over the exit code, so the non-zero code of a killed process is
                // not reported as a failure.
                if (entry.Canceled)
                {
                    // Entry.Cancel has set STATUS_CANCEL and killed ffmpeg.
                }
                else if (exitCode == 0)
                {
                    // Tagging needs the finished file, so it runs only after a zero exit code.
                    if (config.IsMp3)
                    {
                        ID3Tagger.Instance.TagMp3(entry);
                    }
                    // UpdateProgress stops at 99, so 100 shows only once ffmpeg and tagging are
                    // done.
                    entry.ProgressPercent = 100;
                    entry.Status = EnumEntryStatus.STATUS_FINISH;
                }
                else
                {
                    // Thrown so that the catch below sets the error status and reports it.
                    throw new ConversionException(entry, String.Format("ffmpeg ended with code {0} converting {1}", exitCode, entry.DownloadPath.FullName));
                }
            }
            catch (Exception ex)
            {
                // Errors raised while the entry is cancelled keep the cancel status and are not
                // shown.
                if (!entry.Canceled)
                {
                    entry.Status = EnumEntryStatus.STATUS_ERROR_CONVERT;
                    // Other exceptions are wrapped, so the handler always gets a
                    // ConversionException tied to the entry.
                    ExceptionHandler.HandleException(ex is ConversionException ? ex : new ConversionException(entry, ex.Message));
                }
            }

            // Reached after success, failure and cancel alike.
            OnConversionComplete(entry);
        }

        private int RunFfmpeg(Entry entry, FfmpegConfig config)
        {
            // Example: Mp3Bitrate 192 and AudioBoost 384 give "-ab 192k -af volume=1.5", and
            // AudioBoost 256 gives volume=1. The invariant culture keeps "." as decimal mark in
            // every system language.
            string arguments = config.Arguments
                .Replace("%bitrate%", ConfigManager.Instance.CurrentConfig.Mp3Bitrate.ToString(CultureInfo.InvariantCulture))
                .Replace("%volume%", (ConfigManager.Instance.CurrentConfig.AudioBoost / 256m).ToString("0.###", CultureInfo.InvariantCulture));

            Process proc = new Process();
            proc.StartInfo.FileName = _ffmpegPath;
            // -progress pipe:1 writes key=value progress lines to standard output for
            // UpdateProgress. -nostdin stops ffmpeg from reading input, and -y overwrites an
            // existing output file. Both paths are quoted because they may hold spaces.
            proc.StartInfo.Arguments = String.Format("-nostdin -nostats -progress pipe:1 -y -i \"{0}\" {1} \"{2}\"",
                entry.DownloadPath.FullName, arguments, entry.MediaPath.FullName);
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            // Both streams are redirected and both are read asynchronously; a redirected stream
            // left unread can fill its pipe and stall ffmpeg.
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.OutputDataReceived += (sender, e) => UpdateProgress(entry, e.Data);
            // Standard error is drained and thrown away.
            proc.ErrorDataReceived += (sender, e) => { };

            Logger.LogMessage(String.Format("Starting conversion: ffmpeg {0}", proc.StartInfo.Arguments));
            proc.Start();
            // ConProc is published after Start so that a cancel can kill the process. The check
            // that follows covers a cancel that came before ConProc was set.
            entry.ConProc = proc;
            if (entry.Canceled)
            {
                proc.Kill();
            }
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();
            // With asynchronous reading, this overload also waits until the redirected output has
            // been read to its end.
            proc.WaitForExit();

            return proc.ExitCode;
        }

        private void UpdateProgress(Entry entry, string line)
        {
            // A null line marks the end of the output stream.
            if (line == null)
            {
                return;
            }

            Match m = _rxProgress.Match(line);
            if (m.Success)
            {
                // Example: out_time_ms=45000000 is 45 s; with DurationSec 180 that gives 45 * 100
                // / 180 = 25 %. Only whole seconds count, and the result is capped at 99.
                long seconds = long.Parse(m.Groups["us"].Value) / 1000000;
                entry.ProgressPercent = (int)Math.Min(99, seconds * 100 / entry.DurationSec);
            }
        }

        private void OnConversionComplete(Entry entry)
        {
            // The local copy keeps a listener that unsubscribes on another thread from turning the
            // delegate null between the check and the call.
            Action<Entry> handler = ConversionComplete;
            if (handler != null)
            {
                handler(entry);
            }
        }
    }
}
