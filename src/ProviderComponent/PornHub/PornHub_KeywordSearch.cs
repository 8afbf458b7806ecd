/*
 * Keyword search over the site's result pages, where each result runs from an li of class
 * videoblock to the next closing li. No description pattern is given, so Description stays unset.
 */
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.PornHub
{
    class PornHub_KeywordSearch : KeywordSearch
    {
        public PornHub_KeywordSearch()
        {
            _searchUrl = "http://www.pornhub.com/video/search?search=%search_str%&page=%page%";
            _provider = EnumProvider.PornHub;

            _rxEntryStart = new Regex(@"<li class=""videoblock""", RxStdOpt);
            _rxEntryEnd = new Regex(@"</li>", RxStdOpt);
            // The viewkey is word characters only: viewkey=abc123 gives abc123.
            _rxId = new Regex(@"viewkey=(?<id>\w+)", RxStdOpt);
            _rxTitle = new Regex(@"title=""(?<title>[^""]+)""", RxStdOpt);
            _rxDuration = new Regex(@"<var class=""duration"">(?<duration>\d+:\d+)</var>", RxStdOpt);
            _rxRating = new Regex(@"<div class=""rating"">(?<rating>\d(\.\d+)?)</div>", RxStdOpt);
            _rxThumb = new Regex(@"src=""(?<thumb>http://[^""]+\.jpg)""", RxStdOpt);
        }
    }
}
