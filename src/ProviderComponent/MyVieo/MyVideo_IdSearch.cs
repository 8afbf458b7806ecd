/*
 * Looks up one MyVideo clip from a watch-page address. It takes the numeric id from the URL,
 * downloads the watch page rebuilt from WatchUrl, and scrapes the title and runtime from its HTML.
 */
using System;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.MyVieo
{
    class MyVideo_IdSearch : ISearchable
    {
        Regex _rxValidUrl = new Regex(@"http://\w+\.myvideo.de/watch/(?<id>[\d]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        Regex _rxSETitle = new Regex("title=''>(?<title>[^<]+)</a></div>", RegexOptions.Compiled);
        /// <summary>
        /// The dot in L.nge matches any single character in that word.
        /// </summary>
        Regex _rxSERuntime = new Regex(@"'display:none;'>\sL.nge\s(?<runtime>\d+:\d+)", RegexOptions.Compiled);

        const string WatchUrl = "http://www.myvideo.de/watch/%video_id%/";

        public Entry[] Search(string searchStr, int pageNum)
        {
            string id = string.Empty;
            Match m = this._rxValidUrl.Match(searchStr);
            if(m.Success)
            {
                id = m.Groups[1].Value;
            }
            else
            {
                // A string that is not a watch URL gives null, while a page without a title gives
                // an empty array.
                return null;
            }
            string watchUri = WatchUrl.Replace("%video_id%",id);
            string html = Util.GetHtmlSource(watchUri, null, null);

            Match mTitle = this._rxSETitle.Match(html);
            Match mRuntime = this._rxSERuntime.Match(html);

            if(mTitle.Success)
            {
                Entry entry = new Entry();
                entry.ID = id;
                entry.Provider = EnumProvider.MyVideo;
                entry.Title = mTitle.Groups["title"].Value;
                // A missing runtime falls back to "00:00".
                entry.Duration = mRuntime.Success ? mRuntime.Groups["runtime"].Value : "00:00";
                return new Entry[]{entry};
            }
            else
            {
                return new Entry[0]; // no entries
            }
        }
    }
}
