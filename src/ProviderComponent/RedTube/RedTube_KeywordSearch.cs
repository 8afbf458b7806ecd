/*
 * Fetches one page of keyword search results and scrapes each result into an Entry. A result spans
 * from a video div to the first star-rating div after it, and all field patterns are confined to
 * that slice. Id and title are mandatory, with a log message when either is missing; duration,
 * numeric rating and thumbnail are added when their patterns match.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TubeBox.ProviderComponent.RedTube
{
    class RedTube_KeywordSearch : ISearchable
    {
        #region Private Member
        /// <summary>
        /// Both placeholders are filled in Search; the search text is URL-escaped, so "cat videos"
        /// becomes cat%20videos.
        /// </summary>
        private const string SearchUrl = @"http://www.redtube.com/?search=%search_str%&page=%page%";

        private Regex _rxEntryStart = new Regex(@"<div class=""video"">", 
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex _rxEntryEnd = new Regex(@"<div class=""stars""",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex _rxId = new Regex(@"redtube_watch_(?<id>\d+)",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex _rxTitle = new Regex(@"title=""(?<title>[^""]+)""",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex _rxDuration = new Regex(@"class=""d"">(?<duration>\d+:\d+)</span>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private Regex _rxRating = new Regex(@">(?<rating>\d\.\d*)</div>",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);
        /// <summary>
        /// Only absolute image links ending in .jpg are taken as thumbnails.
        /// </summary>
        private Regex _rxThumb = new Regex(@"src=""(?<thumb>http://images[^""]+\.jpg)""",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private const RegexOptions RxStdOpt = RegexOptions.Compiled | RegexOptions.IgnoreCase;
        #endregion


        #region ISearchable Member
        public Entry[] Search(string searchStr, int pageNum)
        {
            string pageCont = SearchUrl.Replace("%search_str%", Uri.EscapeDataString(searchStr));
            pageCont = pageCont.Replace("%page%", pageNum.ToString());

            string srcHtml = Util.GetHtmlSource(pageCont, null, null);
            if (string.IsNullOrEmpty(srcHtml))
            {
                // Empty array, not null, so the provider's search chain accepts this result and
                // stops.
                return new Entry[0];
            }

            List<Entry> entries = new List<Entry>();
            for (Match m = _rxEntryStart.Match(srcHtml); m.Success; m = m.NextMatch())
            {
                Match m2 = _rxEntryEnd.Match(srcHtml, m.Index);
                // A start marker without any later end marker gives no slice, so it is skipped.
                if (!m2.Success)
                {
                    continue;
                }

                int startIdx = m.Index;
                // Slice length ends just before the end marker.
                int finalLen = m2.Index-m.Index;

                Match idM = _rxId.Match(srcHtml, startIdx, finalLen);
                Match titleM = _rxTitle.Match(srcHtml, startIdx, finalLen);

                if (idM.Success && titleM.Success)
                {
                    Entry e = new Entry();
                    e.Provider = EnumProvider.RedTube;
                    e.ID = idM.Groups[1].Value;
                    e.Title = titleM.Groups[1].Value;

                    // Optional fields are matched only once the required id and title are found.
                    Match durationM = _rxDuration.Match(srcHtml, startIdx, finalLen);
                    if (durationM.Success)
                    {
                        e.Duration = durationM.Groups[1].Value;
                    }

                    Match ratingM = _rxRating.Match(srcHtml, startIdx, finalLen);
                    if (ratingM.Success) {
                        // Parsed with the invariant culture so the dot in, for example, 4.25 is
                        // read as a decimal point on every system; the display text keeps the
                        // captured digits unchanged.
                        e.Rating = Single.Parse(ratingM.Groups[1].Value, NumberFormatInfo.InvariantInfo);
                        e.StrRating = String.Format("{0} / 5.0", ratingM.Groups[1].Value);
                    }

                    Match thumbM = _rxThumb.Match(srcHtml, startIdx, finalLen);
                    if (thumbM.Success)
                    {
                        e.ThumbnailUri = thumbM.Groups[1].Value;
                    }
                    entries.Add(e);
                } 
                else 
                {
                    Logger.LogMessage("Cannot extract ID an/or title from RedTube entry: " + searchStr);
                }
            }
            return entries.ToArray();
        }
        #endregion
    }
}
