using TubeBox.Language;

namespace TubeBox.ConverterComponent
{
    /// <summary>
    /// One conversion ffmpeg can make. Arguments are its output options, with %bitrate% and %volume%,
    /// which ConversionManager fills in; a config without extension keeps the downloaded file.
    /// </summary>
    class FfmpegConfig
    {
        private readonly string _name;

        public FfmpegConfig(string name, string extension, string arguments)
        {
            _name = name;
            Extension = extension;
            Arguments = arguments;
        }

        /// <summary>
        /// "No conversion" is named in the current language.
        /// </summary>
        public string Name
        {
            get { return IsNoConversion ? I18N.Instance.GetLocalizedString("Str_NoConversion") : _name; }
        }

        public string Extension { get; private set; }

        public string Arguments { get; private set; }

        public bool IsNoConversion
        {
            get { return string.IsNullOrEmpty(Extension); }
        }

        public bool IsMp3
        {
            get { return Extension == ".mp3"; }
        }
    }
}
