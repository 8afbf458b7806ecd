/*
 * Provider whose only search is a keyword search, with watch-page and embedded-player templates
 * that are filled with the video ID. GetDownloadUri loads the watch page and takes the file
 * address from its quoted mediaURL field.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.Metacafe
{
    class Metacafe : Provider
    {
        /// <summary>
        /// Matches only plain http addresses inside the mediaURL value's double quotes.
        /// </summary>
        private Regex _rxMagic = new Regex(@"""mediaURL"":""(?<url>http://[^""]+)""", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public Metacafe()
        {
            _searchChain.Add(new Metacafe_KeywordSearch());

            _watchUri = "http://www.metacafe.com/watch/%video_id%/";
            _playerHtml = "<embed src=\"http://www.metacafe.com/fplayer/%video_id%/video.swf\" width=\"400\" height=\"345\" wmode=\"transparent\" type=\"application/x-shockwave-flash\"></embed>";
            PreviewSize = new Size(417, 382);
        }

        /// <summary>
        /// Returns null when the watch page holds no file address.
        /// </summary>
        public override string GetDownloadUri(Entry entry)
        {
            // Nothing is retried: a page without a match gives null, which DownloadManager reports
            // as a prepare error.
            Match m = _rxMagic.Match(Util.GetHtmlSource(GetWatchUri(entry), null, null));
            return m.Success ? m.Groups["url"].Value : null;
        }
    }
}
