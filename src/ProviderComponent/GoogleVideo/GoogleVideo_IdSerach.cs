/*
 * Builds one search result from a single Google Video page. The page at the address passed as the
 * search string is downloaded and scraped with regular expressions. The id and title are required.
 * Duration, description and thumbnail are filled only when their patterns match.
 */
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.GoogleVideo
{
    class GoogleVideo_IdSerach : ISearchable
    {
        const string WatchUrl = "http://video.google.com/videoplay?docid=%video_id%#";
        private const RegexOptions RxStdOpt = RegexOptions.IgnoreCase | RegexOptions.Compiled;

        Regex _rxId = new Regex("docid:'(?<id>[^']+)'", RxStdOpt);
        Regex _rxTitle = new Regex("id=video-title>(?<title>[^<]+)</", RxStdOpt);
        Regex _rxDuration = new Regex("id=video-duration>(?<duration>\\d+:\\d+)", RxStdOpt);
        /// <summary>
        /// Matches the text \x3d and \x as it appears in the page source. The greedy capture runs
        /// to the last %3d that is followed by \x, and the result is then passed through
        /// Util.DecodeFromHex.
        /// </summary>
        Regex _rxThumb = new Regex(@"thumbnailUrl\\x3d(http://.+%3d)\\x", RxStdOpt);
        Regex _rxDescr = new Regex("id=short-desc-content>(?<descr>[^>]+)</");

        #region ISearchable Members

        public Entry[] Search(string searchStr, int pageNum)
        {
            string html = Util.GetHtmlSource(searchStr, null, null);

            Match mId = _rxId.Match(html);
            Match mTitle = _rxTitle.Match(html);
            // Both id and title must match. Otherwise the address is logged and null is returned
            // instead of an array.
            if (mId.Success && mTitle.Success)
            {
                Entry entry = new Entry();
                entry.Provider = EnumProvider.GoogleVideo;
                entry.ID = mId.Groups["id"].Value;
                entry.Title = mTitle.Groups["title"].Value;

                // Optional Stuff
                Match mDuration = _rxDuration.Match(html);
                if (mDuration.Success)
                {
                    entry.Duration = mDuration.Groups["duration"].Value;
                }

                Match mDescr = _rxDescr.Match(html);
                if (mDescr.Success)
                {
                    entry.Description = mDescr.Groups["descr"].Value;
                }

                // A thumbnail is set only when the pattern matched, so ThumbnailUri otherwise
                // keeps the value a new Entry starts with.
                Match mThumb = _rxThumb.Match(html);
                if (mThumb.Success)
                {
                    entry.ThumbnailUri = Util.DecodeFromHex(mThumb.Groups[1].Value);
                }

                return new Entry[] { entry };
            }

            Logger.LogMessage("Cannot extract ID an/or title from GoogleVideo entry: " + searchStr);
            return null;
        }

        #endregion
    }
}
