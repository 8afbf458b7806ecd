/*
 * Provider for a site marked as mature content, whose watch page is the site address followed by
 * the video ID. GetDownloadUri reads the single-quoted videoUrl value from that page and gives
 * null when it is missing.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.RedTube
{
    class RedTube : Provider
    {
        /// <summary>
        /// Uses single quotes, unlike the double-quoted fields the other providers match; only http
        /// addresses are accepted.
        /// </summary>
        private Regex _rxMagic = new Regex(@"videoUrl='(?<url>http://[^']+)'", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public RedTube()
        {
            _searchChain.Add(new RedTube_KeywordSearch());

            _watchUri = "http://www.redtube.com/%video_id%";
            _playerHtml = "<object height=\"344\" width=\"434\"><param name=\"movie\" value=\"http://embed.redtube.com/player/?id=%video_id%\" /><embed src=\"http://embed.redtube.com/player/?id=%video_id%\" type=\"application/x-shockwave-flash\" height=\"344\" width=\"434\" /></object>";
            PreviewSize = new Size(451, 381);

            HasMatureContent = true;
        }

        /// <summary>
        /// Returns null when the watch page holds no file address.
        /// </summary>
        public override string GetDownloadUri(Entry entry)
        {
            Match m = _rxMagic.Match(Util.GetHtmlSource(GetWatchUri(entry), null, null));
            return m.Success ? m.Groups["url"].Value : null;
        }
    }
}
