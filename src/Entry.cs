/*
 * Models one queued video: its provider, ID, title, duration, thumbnail and the download and
 * conversion state that a GUI binds to. ToTBCLine and the string constructor write and read the
 * same four fields in the same order, so an entry can be saved as one line of text and rebuilt
 * from it. The status, speed, size and progress setters raise a change notification named after
 * their property. Cancel and Reset stop the attached web client and process before moving the
 * entry to the cancel or pending status.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Text.RegularExpressions;

namespace TubeBox
{
    [Serializable]
	public class Entry : BindableObject, ICloneable
	{
		#region private members

		// ==========================
		// PRIVATE MEMBER VARIABLES

		private static int UIDCounter = 0;

		/// <summary>
		/// Separates the four fields of a text line; a title that contains this character would
		/// shift the fields when the line is split again.
		/// </summary>
		private const char TbcDelimiter = (char) 01;
		/// <summary>
		/// Accepts only minutes and seconds, such as "3:25"; a value with an hour part, such as
		/// "1:02:03", does not match.
		/// </summary>
		private static readonly Regex RxTimeSplit = new Regex(@"^(?<min>\d+):(?<sec>\d+)$", RegexOptions.Compiled);

        /// <summary>
        /// A field initializer, so it runs for both constructors and each new instance takes the
        /// next counter value.
        /// </summary>
        private readonly int mUID = ++UIDCounter;

		private ProviderComponent.EnumProvider _provider;
		private string _thumbnailUri;
		private string _title;
		private string _description;
		private EnumEntryStatus _status;
		private string _downloadSpeed;
		private string _duration;
		private int _durationSec;
		/// <summary>
		/// Excluded from serialization, so a deserialized entry has no process or web client, which
		/// is why Cancel checks both for null.
		/// </summary>
		[NonSerialized]
		private Process _conProc;
		[NonSerialized]
		private WebClient _webClient;
		private long _sizeTotal;
		private int _progressPercent;
		private string _progressSize;

		#endregion private members

		#region public members

		// ========================
		// PUBLIC MEMBER VARIABLES

		public Entry()
		{
			Thumbnail = Properties.Resources.DEFAULT_THUMB;
			Status = EnumEntryStatus.STATUS_PENDING;
            StrRating = "Keine Bewertung";
			Description = "Keine Beschreibung";
			SizeTotal = -1;
		}

		/// <summary>
		/// Parses a line made by ToTBCLine. Fewer than four fields throws IndexOutOfRangeException,
		/// and a provider name that is not an enum member makes Enum.Parse throw. Setting Provider
		/// here also sets the default thumbnail.
		/// </summary>
		public Entry(string tbcLine)
		{
			string[] splits = tbcLine.Split(new[] {TbcDelimiter}, StringSplitOptions.None);
			Provider = (ProviderComponent.EnumProvider)Enum.Parse(typeof(ProviderComponent.EnumProvider), splits[0]);
			ID = splits[1];
			Title = splits[2];
			Duration = splits[3];
		}

		public string ToTBCLine()
		{
			// Argument 0 is the delimiter, so the output is Provider, ID, Title and Duration
			// joined by it, the order the parsing constructor expects.
			string tbcLine = String.Format("{1}{0}{2}{0}{3}{0}{4}",
				TbcDelimiter, Provider, ID, Title, Duration);
			return tbcLine;
		}

		/// <summary>
		/// Runs on its own thread. If the download fails or the image can't be read, the exception
		/// is logged and the current thumbnail stays.
		/// </summary>
		private void ThumbLoader()
		{
            if (!string.IsNullOrEmpty(ThumbnailUri))
			{
				try
				{
					using (WebClient wc = new WebClient())
					{
						MemoryStream ms = new MemoryStream(wc.DownloadData(ThumbnailUri));
						Thumbnail = Image.FromStream(ms);
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(ex);
				}
			}
		}

		#endregion public members

		#region Properties

		// ====================
		// PUBLIC PROPERTIES

		// Internal use (processing & GUI)

		public string ID { get; set; }

		public float Rating { get; set; }
        public string StrRating { get; set; }

		public Uri DownloadUri { get; set; }

		public FileInfo MediaPath { get; set; }

		public FileInfo DownloadPath { get; set; }

		public int ConversionType { get; set; }

		public bool NoConversion { get; set; }

		public string ContainerName { get; set; }

		public Image Thumbnail { get; set; }

		public string Tag { [System.Diagnostics.DebuggerStepThrough] get; [System.Diagnostics.DebuggerStepThrough] set; }

		public bool Canceled { get; private set; }

		public int DownloadStartTime { get; set; }

		// Accessed by GUI

		public ProviderComponent.EnumProvider Provider
		{
			[System.Diagnostics.DebuggerStepThrough] get { return _provider; }
			[System.Diagnostics.DebuggerStepThrough] set 
			{
				_provider = value;
				// Each listed provider gets its own placeholder image, and any other value leaves
				// Thumbnail unchanged. Set Provider before ThumbnailUri, or it can overwrite an
				// image that has already been loaded.
				switch (value)
				{
					case ProviderComponent.EnumProvider.YouTube:
						Thumbnail = Properties.Resources.DEFAULT_YOUTUBE;
						break;

					case ProviderComponent.EnumProvider.MyVideo:
						Thumbnail = Properties.Resources.DEFAULT_MYVIDEO;
						break;

					case ProviderComponent.EnumProvider.RCMovie:
						Thumbnail = Properties.Resources.DEFAULT_RCMOVIE;
						break;

					case ProviderComponent.EnumProvider.YouPorn:
						Thumbnail = Properties.Resources.DEFAULT_YOUPORN;
						break;
				}
			}
		}

		public string ThumbnailUri
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _thumbnailUri; }

            [System.Diagnostics.DebuggerStepThrough]
			set 
			{
				// Every assignment starts a new thread, even a null or empty one; ThumbLoader
				// skips empty values.
				_thumbnailUri = value;
				(new Thread(ThumbLoader)).Start(); // Start thread to load thumbnail
			}
		}

		public string Title
		{
	        [System.Diagnostics.DebuggerStepThrough]
			get { return _title; }

            [System.Diagnostics.DebuggerStepThrough]
			set { _title = string.IsNullOrEmpty(value) ? "Kein Titel" : value; }
		}

		public string Description
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _description; }

            [System.Diagnostics.DebuggerStepThrough]
			set { _description = string.IsNullOrEmpty(value) ? "Keine Beschreibung" : value; }
		}

		public EnumEntryStatus Status
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _status; }

            [System.Diagnostics.DebuggerStepThrough]
			set
			{
				_status = value; 
				RaisePropertyChanged("Status");
			}
		}

		public string DownloadSpeed
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _downloadSpeed; }

            [System.Diagnostics.DebuggerStepThrough]
			set 
			{
				_downloadSpeed = value;
				RaisePropertyChanged("DownloadSpeed");
			}
		}

		public string Duration
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _duration; }

			// The value must not be null because it is trimmed. "3:25" gives 3 * 60 + 25 = 205
			// seconds; text that does not match, or digits too large for an int, gives 1 second.
			set
			{
				_duration = value.Trim();
				Match m = RxTimeSplit.Match(Duration);
				if (m.Success)
				{
					try
					{
						_durationSec = Convert.ToInt32(m.Groups["min"].Value) * 60 +
									   Convert.ToInt32(m.Groups["sec"].Value);
					}
					catch (Exception ex)
					{
						Logger.LogException(ex);
						_durationSec = 1;
					}
				}
				else
				{
					_durationSec = 1;
				}
			}
		}

		public int DurationSec
		{
			get
			{
				// Zero or negative stored values read back as 1, so this property never returns
				// less than 1.
				if (_durationSec <= 0)
					return 1;

				return _durationSec;
			}
			set
			{
				// The text form is rebuilt from the clamped value: 125 gives "02:05", and 0
				// becomes 1, giving "00:01". Minutes are not capped.
				_durationSec = (value > 0) ? value : 1;

				int minutes = DurationSec / 60;
				int seconds = DurationSec % 60;

				_duration = String.Format("{0:00}:{1:00}", minutes, seconds);
			}
		}

		public Process ConProc
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _conProc; }

            [System.Diagnostics.DebuggerStepThrough]
			set { _conProc = value; }
		}

		public WebClient WebClient
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _webClient; }

            [System.Diagnostics.DebuggerStepThrough]
			set { _webClient = value; }
		}

		public long SizeTotal
		{
			[System.Diagnostics.DebuggerStepThrough]
            get { return _sizeTotal; }
            
            [System.Diagnostics.DebuggerStepThrough]
            set
			{
				_sizeTotal = value; 
				RaisePropertyChanged("SizeTotal");
			}
		}

		public int ProgressPercent
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _progressPercent; }

            [System.Diagnostics.DebuggerStepThrough]
			set
			{
				_progressPercent = value; 
				RaisePropertyChanged("ProgressPercent");
			}
		}

		public string ProgressSize
		{
            [System.Diagnostics.DebuggerStepThrough]
			get { return _progressSize; }

            [System.Diagnostics.DebuggerStepThrough]
			set
			{
				_progressSize = value; 
				RaisePropertyChanged("ProgressSize");
			}
		}

		public int UID { get { return mUID; } }

		#endregion Properties

		#region CTRL

		public override string ToString()
		{
			return String.Format("[{0}, {1}, {2}]", Provider, ID, Title);
		}

		/// <summary>
		/// Prepare, download and convert count as active. Finish, cancel and the three error
		/// statuses count as finished.
		/// </summary>
		public bool IsActive()
		{
            if (Status == EnumEntryStatus.STATUS_PREPARE || Status == EnumEntryStatus.STATUS_DOWNLOAD || Status == EnumEntryStatus.STATUS_CONVERT)
				return true;

			return false;
		}

		public bool IsPending()
		{
			if (Status == EnumEntryStatus.STATUS_PENDING)
				return true;

			return false;
		}

		public bool IsFinished()
		{
            if (Status == EnumEntryStatus.STATUS_FINISH || Status == EnumEntryStatus.STATUS_CANCEL ||
                Status == EnumEntryStatus.STATUS_ERROR_PREPARE || Status == EnumEntryStatus.STATUS_ERROR_DOWNLOAD ||
                Status == EnumEntryStatus.STATUS_ERROR_CONVERT)
				return true;

			return false;
		}

		/// <summary>
		/// The download is cancelled only if the client is busy, and the process is killed only if
		/// it is still running. The entry is then marked canceled.
		/// </summary>
		public void Cancel()
		{
			if (_webClient != null && _webClient.IsBusy)
			{
				_webClient.CancelAsync();
			}
			if (_conProc != null && !_conProc.HasExited)
			{
				_conProc.Kill();
			}
			Canceled = true;
			Status = EnumEntryStatus.STATUS_CANCEL;
		}

		public void Reset()
		{
			// Cancel runs first, so a live download or process is stopped before its reference is
			// dropped. The cancel status it sets is then replaced by pending.
			Cancel();
			Status = EnumEntryStatus.STATUS_PENDING;
			Canceled = false;
			DownloadPath = null;
			MediaPath = null;
			DownloadUri = null;
			_webClient = null;
			_conProc = null;
			ProgressSize = "";
			ProgressPercent = 0;
			SizeTotal = 0;
		}

		#endregion CTRL

		#region ICloneable Members

		/// <summary>
		/// Shallow copy: the clone shares Thumbnail, the FileInfo objects, the process, the web
		/// client and the UID, but none of the original's listeners.
		/// </summary>
		public object Clone()
		{
			return MemberwiseCloneWithoutListeners();
		}

		#endregion ICloneable Members
	}
}
