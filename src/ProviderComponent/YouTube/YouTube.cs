using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.YouTube
{
    /// <summary>
    /// Chain order matters: the playlist search runs first because it returns null for non-playlist
    /// input, then id search, with keyword search last as the catch-all.
    /// </summary>
    class YouTube : Provider
    {
        #region Private Member
        private Regex _rxSwfHtml = new Regex(@"swfHTML = (?<flashVar>[^;]+);", 
                                        RegexOptions.IgnoreCase | RegexOptions.Compiled);
        // the magic will scan for the url
        private Regex _rxMagic = new Regex(@"\|(?<url>http://[\w\d]+\.[\w\d]+cache[^\,]+)", 
                RegexOptions.IgnoreCase | RegexOptions.Compiled);
        #endregion

        public YouTube()
        {
            _searchChain.Add(new YouTube_PlaylistSearch());
            _searchChain.Add(new YouTube_IdSearch());
            _searchChain.Add(new YouTube_KeywordSearch());

            _watchUri = "http://www.youtube.com/watch?v=%video_id%";
            _downloadUri = "http://www.youtube.com/get_video?video_id=%video_id%&t=%magic%";
        }

        /// <summary>
        /// Downloads the watch page, decodes the hex-encoded swfHTML value and returns the first
        /// cache URL found in it. Returns null if either pattern fails, so callers must check.
        /// </summary>
        public override string GetDownloadUri(Entry entry)
        {
            // Get html source in order to find swfHTML which will
            // contain the magic we need to build the download url
            string html = Util.GetHtmlSource(GetWatchUri(entry), null, null);

            // try to extract flash-var containing the magic (hopefully)
            Match m = _rxSwfHtml.Match(html);
            if (m.Success)
            {
                // decode from hex
                string swfHtml = Util.DecodeFromHex(m.Groups[1].Value);

                // extract magic
                Match ml = _rxMagic.Match(swfHtml);

                if (ml.Success)
                {
                    // The returned value is the captured URL itself; the _downloadUri template is
                    // not used here.
                    return ml.Groups[1].Value;
                }
            }
            return null;
        }
    }
}
