/*
 * Fills the fields of the shared KeywordSearch base for one provider: a search address with
 * %search_str% and %page% placeholders, and patterns that match a result's opening li tag, closing
 * li tag, numeric id, title, m:ss duration, rating and .jpg thumbnail.
 */
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.YouPorn
{
    class YouPorn_KeywordSearch : KeywordSearch
    {
        public YouPorn_KeywordSearch()
        {
            _searchUrl = "http://youporn.com/search/?query=%search_str%&page=%page%";
            _provider = EnumProvider.YouPorn;

            _rxEntryStart = new Regex(@"<li class=""videoBox""", RxStdOpt);
            _rxEntryEnd = new Regex(@"</li>", RxStdOpt);
            _rxId = new Regex(@"/watch/(?<id>\d+)/", RxStdOpt);
            _rxTitle = new Regex(@"title=""(?<title>[^""]+)""", RxStdOpt);
            _rxDuration = new Regex(@"<span class=""duration"">(?<duration>\d+:\d+)</span>", RxStdOpt);
            _rxRating = new Regex(@"<span class=""rating"">(?<rating>\d(\.\d+)?)</span>", RxStdOpt);
            _rxThumb = new Regex(@"src=""(?<thumb>http://[^""]+\.jpg)""", RxStdOpt);
        }
    }
}
