/*
 * Turns one page of keyword search results into Entry objects by fetching the results HTML and
 * scraping it with regular expressions. Each result is located by a start marker and the first end
 * marker after it, and every field pattern then runs only inside that slice, so a field from a
 * neighbouring result is not picked up. Results without an id or title are logged and left out,
 * while duration, thumbnail and rating are optional.
 */
#region Using Directives
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
#endregion

namespace TubeBox.ProviderComponent.MyVieo
{
    class MyVideo_KeywordSearch : ISearchable
    {
        #region Private Member Attributes
        /// <summary>
        /// Marks where a result starts; the text from here up to the next _rxEntryEnd match is
        /// treated as one result.
        /// </summary>
        private Regex _rxEntryStart = new Regex(@"javascript:WL\(""\d+", RegexOptions.Compiled);
        private Regex _rxEntryEnd = new Regex(@"sCenter\svAdded", RegexOptions.Compiled);
        private Regex _rxTitle = new Regex(@"class='entry-title'>(?<title>[^<]+)</a>", RegexOptions.Compiled);
        private Regex _rxId = new Regex(@"/watch/(?<id>\w+)", RegexOptions.Compiled);
        /// <summary>
        /// Each star image of a result gives one match, and the captured word decides how much it
        /// adds to the rating.
        /// </summary>
        private Regex _rxRating = new Regex(@"m_star_(?<rating>\w+)_0.gif", RegexOptions.Compiled);
        private Regex _rxThumb = new Regex(@"src='(?<img>[^']+)'", RegexOptions.Compiled);
        private Regex _rxRuntime = new Regex(@"(?<min>\d+):(?<sec>\d+)</span>", RegexOptions.Compiled);

        /// <summary>
        /// The page number and the escaped search text replace the two placeholders before the
        /// request is made.
        /// </summary>
        private const string SearchUri = @"http://www.myvideo.de/news.php?lpage=%page%&rubrik=uoijv&searchWord=%search_string%";
        #endregion


        #region ISearchable Member
        public Entry[] Search(string searchStr, int pageNum)
        {
            string srcHtml = SearchUri;
            srcHtml = srcHtml.Replace("%search_string%", Uri.EscapeDataString(searchStr));
            srcHtml = srcHtml.Replace("%page%", pageNum.ToString());

            string html = Util.GetHtmlSource(srcHtml, null, null);
            if (string.IsNullOrEmpty(html))
            {
                // An empty array rather than null, so a provider's search chain takes this as the
                // answer and does not try the next searcher.
                return new Entry[0];
            }

            // store entries and search each one for id, title, etc.
            List<Entry> entries = new List<Entry>();
            for (Match m = _rxEntryStart.Match(html); m.Success; m = m.NextMatch())
            {
                Match m2 = _rxEntryEnd.Match(html, m.Index);
                if (m2.Success)
                {
                    // Length of the slice from the start marker up to, but not including, the end
                    // marker.
                    int g = m2.Index - m.Index;
                    Match id = _rxId.Match(html, m.Index, g);
                    Match title = _rxTitle.Match(html, m.Index, g);
                    Match runtime = _rxRuntime.Match(html, m.Index, g);
                    Match rating = _rxRating.Match(html, m.Index, g);
                    Match thumb = _rxThumb.Match(html, m.Index, g);

                    if (id.Success && title.Success)
                    {
                        Entry e = new Entry();
                        e.Provider = EnumProvider.MyVideo;
                        e.ID = id.Groups[1].Value;
                        e.Title = title.Groups[1].Value;
                        if (runtime.Success)
                        {
                            e.Duration = String.Format("{0}:{1}", runtime.Groups[1].Value, runtime.Groups[2].Value);
                        }
                        if (thumb.Success)
                        {
                            e.ThumbnailUri = thumb.Groups[1].Value;
                        }
                        if (rating.Success)
                        {
                            // Walks every star match within the same slice, so red, red, red,
                            // half, grey gives 3.5; any other word adds nothing.
                            float totalRating = 0;
                            while (rating.Success)
                            {
                                if (rating.Groups[1].Value == "red") totalRating++;
                                if (rating.Groups[1].Value == "half") totalRating += 0.5f;
                                rating = rating.NextMatch();
                            }
                            e.Rating = totalRating;
                            // Formatted with the current culture, so 3.5 may show as 3,5 on some
                            // systems.
                            e.StrRating = String.Format("{0} / 5.0", totalRating.ToString());
                        }
                        entries.Add(e);
                    }
                    else 
                    {
                        Logger.LogMessage("Cannot extract ID an/or title from MyVideo entry (" + searchStr + ")");
                    }
                }
            }
            return entries.ToArray();
        }
        #endregion
    }
}
