/*
 * Runs a keyword search on YouTube's results page for the given page number and turns each result
 * block into an Entry. A block starts at an entry-start div and ends at the next
 * video-clear-list-left div. The id, title, runtime, description and thumbnail patterns are
 * matched only inside that span, so values from neighbouring results are not picked up. Blocks
 * without both id and title are logged and skipped.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.YouTube
{
    class YouTube_KeywordSearch : ISearchable
    {
        const string SearchUri = @"http://www.youtube.com/results?search_type=search_videos&search_query=%search_string%&search_sort=relevance&search_category=0&page=%page%";
        /// <summary>
        /// Matches a div whose class name ends in "entry" after letters, digits or hyphens.
        /// </summary>
        readonly Regex _rxEntryStart = new Regex("<div\\sclass=\"[\\d\\w-]+entry", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        readonly Regex _rxEntryEnd = new Regex("<div\\sclass=\"video-clear-list-left\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        readonly Regex _rxTitle = new Regex("title=\"(?<title>[^\"]*)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        readonly Regex _rxId = new Regex("/watch\\?v=(?<id>[\\w-]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        readonly Regex _rxRuntime = new Regex("(?<runtime>\\d+:\\d+)</span>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        /// <summary>
        /// Without Singleline the dot stops at a line break, so only the first line of text after
        /// the description tag is captured.
        /// </summary>
        readonly Regex _rxDescription = new Regex("class=\"video-description\">[\\r\\n\\s]+(?<description>.+)[\\r\\n\\s]+", RegexOptions.Compiled);
        readonly Regex _rxThumb = new Regex("src=\"(?<thumb>http://[^\"]+.jpg)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        readonly Regex _rxThumb2 = new Regex("thumb=\"(?<thumb>http://[^\"]+.jpg)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public Entry[] Search(string searchStr, int pageNum)
        {
            string uri = SearchUri;
            // searchStr is URL-encoded, so spaces, '&' and '#' stay part of the search.
            uri = uri.Replace("%search_string%", System.Uri.EscapeDataString(searchStr));
            // pageNum is inserted exactly as given, with no offset.
            uri = uri.Replace("%page%", pageNum.ToString());

            string html = Util.GetHtmlSource(uri, null, null);
            List<Entry> entries = new List<Entry>();

            for (Match m = _rxEntryStart.Match(html); m.Success; m = m.NextMatch())
            {
                // The search runs from this block's start to the end of the page. If it fails
                // here, it fails for every later start too, so all remaining iterations skip.
                Match m2 = _rxEntryEnd.Match(html, m.Index);
                if (!m2.Success)
                {
                    continue;
                }

                // For example, a start at 1000 and an end marker at 1800 give total 800, so
                // matches are searched only in characters 1000 to 1799.
                int total = m2.Index - m.Index;

                // The first /watch?v= link in the block supplies the id, made of word characters
                // and hyphens.
                Match mId = _rxId.Match(html, m.Index, total);
                Match mTitle = _rxTitle.Match(html, m.Index, total);

                if (mId.Success && mTitle.Success)
                {
                    Entry entry = new Entry();
                    entry.Provider = EnumProvider.YouTube;
                    entry.ID = mId.Groups["id"].Value;
                    entry.Title = mTitle.Groups["title"].Value;

                    // Optional stuff
                    Match mRuntime = _rxRuntime.Match(html, m.Index, total);
                    if (mRuntime.Success)
                    {
                        entry.Duration = mRuntime.Groups["runtime"].Value;
                    }

                    Match mDescription = _rxDescription.Match(html, m.Index, total);
                    if (mDescription.Success)
                    {
                        entry.Description = mDescription.Groups["description"].Value.Trim();
                        // Markup is stripped after trimming, so text left inside tags is removed
                        // as well.
                        entry.Description = Util.RemoveHtmlMarkup(entry.Description);
                    }

                    // The thumb attribute is tried only when no src .jpg address is found in the
                    // block.
                    Match mThumb = _rxThumb.Match(html, m.Index, total);
                    if (mThumb.Success)
                    {
                        entry.ThumbnailUri = mThumb.Groups["thumb"].Value;
                    }
                    else
                    {
                        Match mThumb2 = _rxThumb2.Match(html, m.Index, total);
                        if (mThumb2.Success)
                        {
                            entry.ThumbnailUri = mThumb2.Groups["thumb"].Value;
                        }
                    }

                    entries.Add(entry);
                }
                else
                {
                    // Only the search string is logged, not the block that failed.
                    Logger.LogMessage("Cannot extract ID an/or title from YouTube entry: " + searchStr);
                }
            }

            // A search with no usable blocks gives an empty array, never null.
            return entries.ToArray();
        }

    }


}
