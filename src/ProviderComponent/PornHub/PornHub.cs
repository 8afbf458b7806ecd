/*
 * Provider for a site marked as mature content, with keyword search only. Its watch-page and embed
 * templates are filled with the video's viewkey, and GetDownloadUri takes the quoted video_url
 * field from the watch page.
 */
using System.Drawing;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.PornHub
{
    class PornHub : Provider
    {
        /// <summary>
        /// Matches only http addresses inside the video_url value's double quotes.
        /// </summary>
        private Regex _rxMagic = new Regex(@"""video_url"":""(?<url>http://[^""]+)""", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public PornHub()
        {
            _searchChain.Add(new PornHub_KeywordSearch());

            _watchUri = "http://www.pornhub.com/view_video.php?viewkey=%video_id%";
            _playerHtml = "<object width=\"608\" height=\"481\"><param name=\"movie\" value=\"http://www.pornhub.com/embed/%video_id%\"></param><embed src=\"http://www.pornhub.com/embed/%video_id%\" type=\"application/x-shockwave-flash\" width=\"608\" height=\"481\"></embed></object>";
            PreviewSize = new Size(625, 518);

            // Set after the shared fields, this marks the provider as having mature content.
            HasMatureContent = true;
        }

        /// <summary>
        /// Returns null when the watch page holds no file address.
        /// </summary>
        public override string GetDownloadUri(Entry entry)
        {
            // A page without a match gives null, which DownloadManager reports as a prepare error.
            Match m = _rxMagic.Match(Util.GetHtmlSource(GetWatchUri(entry), null, null));
            return m.Success ? m.Groups["url"].Value : null;
        }
    }
}
