using System.Drawing;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.GoogleVideo
{
    /// <summary>
    /// Found by the address of a video page only; the page names the file's address hex-escaped.
    /// </summary>
    class GoogleVideo : Provider
    {
        private Regex _rxMagic = new Regex(@"videoUrl\\x3d(?<url>http[^\\]+)\\x26", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public GoogleVideo()
        {
            _searchChain.Add(new GoogleVideo_IdSerach());

            _watchUri = "http://video.google.com/videoplay?docid=%video_id%#";
            _playerHtml = "<embed id=\"VideoPlayback\" src=\"http://video.google.com/googleplayer.swf?docid=%video_id%&fs=true\" style=\"width:400px;height:326px\" allowFullScreen=\"true\" type=\"application/x-shockwave-flash\"></embed>";
            PreviewSize = new Size(417, 363);
        }

        /// <summary>
        /// Returns null when the video page holds no file address.
        /// </summary>
        public override string GetDownloadUri(Entry entry)
        {
            string html = Util.GetHtmlSource(GetWatchUri(entry), null, null);

            Match m = _rxMagic.Match(html);
            if (m.Success)
            {
                return Util.DecodeFromHex(m.Groups["url"].Value);
            }
            return null;
        }
    }
}
