using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent
{
    /// <summary>
    /// Keyword search of a result page whose entries run from a start marker to the next end
    /// marker; every field is searched only inside that span. ID and title are required, the
    /// other fields stay unset when a subclass gives no pattern or the entry has none.
    /// </summary>
    abstract class KeywordSearch : ISearchable
    {
        protected const RegexOptions RxStdOpt = RegexOptions.Compiled | RegexOptions.IgnoreCase;

        /// <summary>
        /// Address of a result page, with %search_str% and %page%.
        /// </summary>
        protected string _searchUrl;
        protected EnumProvider _provider;

        protected Regex _rxEntryStart;
        protected Regex _rxEntryEnd;
        protected Regex _rxId;
        protected Regex _rxTitle;
        protected Regex _rxDuration;
        /// <summary>
        /// Stars out of five, "." as decimal mark, e.g. "3.5".
        /// </summary>
        protected Regex _rxRating;
        protected Regex _rxThumb;
        protected Regex _rxDescription;

        public Entry[] Search(string searchStr, int pageNum)
        {
            string url = _searchUrl.Replace("%search_str%", Uri.EscapeDataString(searchStr)).Replace("%page%", pageNum.ToString());

            string html = Util.GetHtmlSource(url, null, null);
            List<Entry> entries = new List<Entry>();

            for (Match m = _rxEntryStart.Match(html); m.Success; m = m.NextMatch())
            {
                Match mEnd = _rxEntryEnd.Match(html, m.Index + m.Length);
                if (!mEnd.Success)
                {
                    continue;
                }

                int start = m.Index;
                int length = mEnd.Index - m.Index;

                Match mId = _rxId.Match(html, start, length);
                Match mTitle = _rxTitle.Match(html, start, length);
                if (!mId.Success || !mTitle.Success)
                {
                    Logger.LogMessage(String.Format("Cannot extract ID an/or title from {0} entry: {1}", _provider, searchStr));
                    continue;
                }

                Entry e = new Entry();
                e.Provider = _provider;
                e.ID = mId.Groups["id"].Value;
                e.Title = mTitle.Groups["title"].Value.Trim();

                Match mDuration = Optional(_rxDuration, html, start, length);
                if (mDuration.Success)
                {
                    e.Duration = mDuration.Groups["duration"].Value;
                }

                Match mRating = Optional(_rxRating, html, start, length);
                if (mRating.Success)
                {
                    e.Rating = Single.Parse(mRating.Groups["rating"].Value, NumberFormatInfo.InvariantInfo);
                    e.StrRating = String.Format("{0} / 5.0", mRating.Groups["rating"].Value);
                }

                Match mDescription = Optional(_rxDescription, html, start, length);
                if (mDescription.Success)
                {
                    e.Description = Util.RemoveHtmlMarkup(mDescription.Groups["descr"].Value).Trim();
                }

                Match mThumb = Optional(_rxThumb, html, start, length);
                if (mThumb.Success)
                {
                    e.ThumbnailUri = mThumb.Groups["thumb"].Value;
                }

                entries.Add(e);
            }

            return entries.ToArray();
        }

        private static Match Optional(Regex rx, string html, int start, int length)
        {
            return rx == null ? Match.Empty : rx.Match(html, start, length);
        }
    }
}
