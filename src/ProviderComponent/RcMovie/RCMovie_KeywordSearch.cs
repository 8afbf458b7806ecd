/*
 * Fetches one page of keyword search results and scrapes each result into an Entry with
 * case-insensitive regular expressions. A result is the text from a start marker to the first
 * closing div-cell after it, and every field pattern searches only that slice. An id and a title
 * are required; results lacking either are dropped without a log message, and duration and
 * description are filled in when found.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace TubeBox.ProviderComponent.RcMovie
{
    class RCMovie_KeywordSearch : ISearchable
    {
        #region Member
        private Regex _rxEntryStart = new Regex(@"search_hover1", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex _rxEntryEnd = new Regex(@"</div></td>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex _rxId = new Regex(@"rcmovie.de/video/(?<id>[^/]+)/", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex _rxTitle = new Regex("title=\"(?<title>[^\"]+)\">", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// A runtime appears either as minutes and seconds or as a bare seconds count after a
        /// label; the first form wins when both match.
        /// </summary>
        private Regex _rxRuntime = new Regex(@"(?<min>\d+)\s*Min\.\s*(?<sec>\d+)\s*Sek\.", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex _rxRuntimeSec = new Regex(@"Laufzeit:\s*(?<sec>\d+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Singleline lets the description span lines, and the greedy .+ runs to the last such
        /// label inside the slice.
        /// </summary>
        private Regex _rxDescription = new Regex(@"</a><br\s*/>(?<descr>.+)Dabei\sseit:", RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
        private const string SearchUri = @"http://www.rcmovie.de/search/%search_string%/%page%/";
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
                // Empty array, not null, so the provider's search chain stops here instead of
                // asking the next searcher.
                return new Entry[0];
            }

            // store entries and search each one for id, title, etc.
            List<Entry> entries = new List<Entry>();
            for (Match m = _rxEntryStart.Match(html); m.Success; m = m.NextMatch())
            {
                Match m2 = _rxEntryEnd.Match(html, m.Index);
                if (m2.Success)
                {
                    int startPos = m.Index;
                    int len = m2.Index - m.Index;

                    Match id = _rxId.Match(html, startPos, len);
                    Match title = _rxTitle.Match(html, startPos, len);
                    Match runtime = _rxRuntime.Match(html, startPos, len);
                    Match runtimeSec = _rxRuntimeSec.Match(html, startPos, len);
                    Match descr = _rxDescription.Match(html, startPos, len);

                    if (id.Success && title.Success)
                    {
                        Entry e = new Entry();
                        e.Provider = EnumProvider.RCMovie;
                        e.ID = id.Groups[1].Value;
                        e.Title = title.Groups[1].Value;
                        if (runtime.Success)
                        {
                            // Kept as captured text, so 4 Min. 9 Sek. becomes 4:9 without zero
                            // padding.
                            e.Duration = runtime.Groups[1].Value + ":" + runtime.Groups[2].Value;
                        }
                        else if (runtimeSec.Success)
                        {
                            // Only the seconds form is stored as a number, in DurationSec, leaving
                            // Duration unset.
                            e.DurationSec = int.Parse(runtimeSec.Groups[1].Value);
                        }
                        if (descr.Success)
                        {
                            // Markup inside the captured text is stripped and surrounding
                            // whitespace trimmed.
                            e.Description = Util.RemoveHtmlMarkup(descr.Groups[1].Value).Trim();
                        }
                        entries.Add(e);
                    }
                }
            }
            return entries.ToArray();
        }

        #endregion
    }
}
