/*
 * Holds the application's serializable settings, and its constructor fills in their defaults. The
 * BaseFolder property does more than store a value: its setter makes sure the folder exists and
 * falls back to the temp path if it cannot be created.
 */
using System;
using System.IO;
using TubeBox.Language;

namespace TubeBox.ConfigurationComponent {
    [Serializable]
    public class TubeBoxConfig {
        public decimal AudioBoost { get; set; }
        public bool PornMode { get; set; }
        public bool EmbPreview { get; set; }
        public string[] SearchHistory { get; set; }
        public string Password { get; set; }
        public EnumLanguage Language { get; set; }
        public decimal MaxSimultDownloads { get; set; }
        public decimal MaxSimultConversions { get; set; }
        public int Mp3Bitrate { get; set; }

        private string _baseFolder;
        public string BaseFolder {
            get { return _baseFolder; }
            // A missing folder is created here. If creation throws, the error is logged and the
            // system temp path is stored instead, so the caller's value is silently replaced.
            set {
                if (!Directory.Exists(value)) {
                    try {
                        Directory.CreateDirectory(value);
                    }
                    catch (Exception e) {
                        Logger.LogMessage("Cannot create base-folder (" + value + "), using temp-folder");
                        Logger.LogException(e);
                        value = Path.GetTempPath();
                    }
                }
                _baseFolder = value;
            }
        }

        public TubeBoxConfig() {
            // This goes through the property setter, so constructing a config may create this
            // folder on disk.
            BaseFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "TubeBox!");
            AudioBoost = 300;
            PornMode = true;
            EmbPreview = true;
            // Null means no history yet, so readers must handle null.
            SearchHistory = null;
            Language = EnumLanguage.Deutsch;
            MaxSimultDownloads = 3;
            MaxSimultConversions = 3;
            Mp3Bitrate = 128;
        }
    }
}
