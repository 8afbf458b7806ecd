using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TubeBox.ProviderComponent.YouTube
{
    /// <summary>
    /// Handles searches that contain a playlist reference; each video found in the playlist feed is
    /// resolved through the id search, so results carry whatever that search fills in.
    /// </summary>
    class YouTube_PlaylistSearch : ISearchable
    {
        #region Private Static Member
        // matches expressions like "&p=ABC123"
        private Regex _rxValidUrl = new Regex(@"\bp=(?<pid>[\w\d]+)",
                                        RegexOptions.Compiled | RegexOptions.IgnoreCase);

        /// <summary>
        /// Captures the whole watch URL up to the first '&amp;', so each found "id" is a full link,
        /// not a bare id, and is passed on that way to the id search.
        /// </summary>
        private Regex _rxVideoId = new Regex(@"(?<video>http://www.youtube.com/watch\?v=[^&]+)",
                                        RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private const string PlaylistApi = "http://gdata.youtube.com/feeds/api/playlists/%playlist_id%";
        #endregion

        #region Private Member
        private YouTube_IdSearch _idSearch = new YouTube_IdSearch();
        private const RegexOptions StdRegexOpts = RegexOptions.Compiled | RegexOptions.IgnoreCase;
        #endregion

        #region ISearchable Member
        public Entry[] Search(string searchStr, int pageNum)
        {
            // playlist-url validation
            string playlistId;
            // Matches "p=" only at the start of a word, so a search string containing for example
            // "top=1" is not treated as a playlist and goes on down the chain.
            Match m = _rxValidUrl.Match(searchStr);
            if (m.Success)
            {
                playlistId = m.Groups[1].Value;
            }
            else
            {
                // Null, not an empty array, tells Provider.StartSearch to try the next searchable
                // in the chain.
                return null;
            }

            // build api url
            string playlistApi = PlaylistApi.Replace("%playlist_id%", playlistId);
            
            // get link to all videos
            string playListPage = Util.GetHtmlSource(playlistApi, null, null);

            // stores all video ids that we have to look up
            string lastFoundPlId = string.Empty;
            List<Entry> ret = new List<Entry>();

            // extract all video ids from playlist-page
            for (Match n = _rxVideoId.Match(playListPage); n.Success; n = n.NextMatch())
            {
                // Only consecutive duplicates are dropped; a video listed twice with other links
                // in between is looked up and added twice.
                string foundPlId = n.Groups[1].Value;
                // skip playlist-entry if it is the same as the last one
                // because of multiple links in the html-source to a same playlist item
                if (!foundPlId.Equals(lastFoundPlId))
                {
                    // get id search result for every playlist item
                    Entry[] result = _idSearch.Search(foundPlId, 0);
                    if (result != null)
                    {
                        ret.AddRange(result);
                    }
                }
                lastFoundPlId = foundPlId;
            }
            // Returns an empty array, never null, once the input matched, so a playlist with no
            // videos still ends the chain with no results.
            return ret.ToArray();
        }
        #endregion
    }
}
