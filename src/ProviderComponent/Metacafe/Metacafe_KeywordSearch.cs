/*
 * Sets up KeywordSearch for the site's tag pages. Each result runs from an li of class catalogItem
 * to the next closing li.
 */
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.Metacafe
{
    class Metacafe_KeywordSearch : KeywordSearch
    {
        public Metacafe_KeywordSearch()
        {
            _searchUrl = "http://www.metacafe.com/tags/%search_str%/page-%page%/";
            _provider = EnumProvider.Metacafe;

            _rxEntryStart = new Regex(@"<li class=""catalogItem""", RxStdOpt);
            _rxEntryEnd = new Regex(@"</li>", RxStdOpt);
            // The ID is the numeric path segment after /watch/: /watch/12345/ gives 12345.
            _rxId = new Regex(@"/watch/(?<id>\d+)/", RxStdOpt);
            _rxTitle = new Regex(@"title=""(?<title>[^""]+)""", RxStdOpt);
            _rxDuration = new Regex(@"<span class=""duration"">(?<duration>\d+:\d+)</span>", RxStdOpt);
            // One digit, optionally with decimals, such as 4.25; the base class parses it with the
            // invariant culture.
            _rxRating = new Regex(@"<span class=""rating"">(?<rating>\d(\.\d+)?)</span>", RxStdOpt);
            _rxDescription = new Regex(@"<p class=""description"">(?<descr>[^<]+)</p>", RxStdOpt);
            _rxThumb = new Regex(@"src=""(?<thumb>http://[^""]+\.jpg)""", RxStdOpt);
        }
    }
}
