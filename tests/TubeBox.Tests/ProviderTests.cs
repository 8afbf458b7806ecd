/*
 * Tests for the provider manager's asynchronous keyword search and link lookup, each started the
 * way the forms start them and then waited for. The two helpers block on a ManualResetEvent until
 * the callback has ended the call, so every test reads plain results. The first two tests read
 * whatever the web answers and expect a fixed data set. The other three install a CannedWeb proxy
 * for their duration, so the parsers get only the markup written in the test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using TubeBox.ProviderComponent;
using Xunit;

namespace TubeBox.Tests
{
    /// <summary>
    /// Deriving from UiTest starts the shared UI thread before any test's first search.
    /// </summary>
    public class ProviderTests : UiTest
    {
        /// <summary>A search as frmMain starts it, waited for.</summary>
        internal static Entry[] Search(string term, int page, EnumProvider provider)
        {
            // Written by the callback's thread and read only after the event is set.
            Entry[] result = null;
            var done = new ManualResetEvent(false);
            ProviderManager.Instance.BeginInvokeSearchEntries(term, page, provider, ar =>
            {
                // AsyncState carries the delegate that began the call, and EndInvoke on it returns
                // the entries.
                result = ((ProviderManager.DelegateSearchEntries)ar.AsyncState).EndInvoke(ar);
                done.Set();
            });
            // A callback that never arrives within 30 seconds fails the test rather than hanging
            // it.
            Assert.True(done.WaitOne(30000));
            return result;
        }

        /// <summary>A link looked up as frmBatchSelect does it, waited for.</summary>
        internal static Entry SearchByID(string url)
        {
            Entry result = null;
            var done = new ManualResetEvent(false);
            ProviderManager.Instance.BeginInvokeSearchByID(url, ar =>
            {
                result = ((ProviderManager.DelegateSearchByID)ar.AsyncState).EndInvoke(ar);
                done.Set();
            });
            Assert.True(done.WaitOne(30000));
            return result;
        }

        [Fact]
        public void KeywordSearchOnEveryProviderPagesThroughItsVideosWhoseAddressesServeFiles()
        {
            // LocalFile and GoogleVideo are left out; GoogleVideo gets only link searches in
            // LinksFindTheirVideos.
            foreach (EnumProvider p in Enum.GetValues(typeof(EnumProvider)).Cast<EnumProvider>()
                .Where(p => p != EnumProvider.LocalFile && p != EnumProvider.GoogleVideo))
            {
                Entry[] first = Search("mammoth", 1, p);
                Entry[] second = Search("mammoth", 2, p);
                // Paging is checked by count: page 1 holds 3 hits and page 2 holds 2 for the same
                // term.
                Assert.Equal(3, first.Length);
                Assert.Equal(2, second.Length);
                Assert.All(first.Concat(second), e => Assert.Equal(p, e.Provider));
                Assert.Contains(" - ", first[0].Title);
                Assert.True(first[0].DurationSec > 60, p + " runtime");
                // An unmatched keyword gives an empty array, not null.
                Assert.Empty(Search("nothing-like-this", 1, p));
                // The '&' in the term must reach the provider intact for exactly one hit to come
                // back.
                Assert.StartsWith("Snow & Ice Choir - ", Search("Snow & Ice", 1, p).Single().Title);

                string uri = ProviderManager.Instance.ProviderList[(int)p].GetDownloadUri(first[0]);
                Assert.NotNull(uri);
                // A HEAD request reads the file's Content-Length without downloading its body.
                var head = (HttpWebRequest)WebRequest.Create(uri);
                head.Method = "HEAD";
                using (var response = (HttpWebResponse)head.GetResponse())
                {
                    Assert.True(response.ContentLength > 100000, p + " file");
                }
                // The last hit of page 2 has no download address, so GetDownloadUri returns null.
                Assert.Null(ProviderManager.Instance.ProviderList[(int)p].GetDownloadUri(second[1]));
            }
            Entry youtube = Search("glaciers", 1, EnumProvider.YouTube).Single();
            Assert.Equal("The Glaciers - Snow on the Tundra", youtube.Title);
            Assert.Equal("A mammoth fresh clip by The Glaciers, number 2 on YouTube.", youtube.Description);
        }

        [Fact]
        public void LinksFindTheirVideos()
        {
            Entry yt = SearchByID("http://www.youtube.com/watch?v=tb-Mammoth_05");
            Assert.Equal(EnumProvider.YouTube, yt.Provider);
            Assert.Equal("tb-Mammoth_05", yt.ID);
            Assert.Equal("Woolly Jam - Frozen River", yt.Title);

            Entry mv = SearchByID("http://www.myvideo.de/watch/7310002/clip");
            Assert.Equal("The Glaciers - Snow on the Tundra", mv.Title);
            Assert.Equal(221, mv.DurationSec);
            // A MyVideo address with an unknown number gives null, as does an address on a host no
            // provider handles.
            Assert.Null(SearchByID("http://www.myvideo.de/watch/999/"));
            Assert.Null(SearchByID("http://elsewhere.example/watch?v=1"));

            Entry[] playlist = Search("http://www.youtube.com/view_play_list?p=TBMIX2010", 1, EnumProvider.YouTube);
            // The playlist keeps the feed's order, which is not sorted by ID.
            Assert.Equal(new[] { "tbMammoth02", "tbMammoth01", "tbMammoth03" }, playlist.Select(e => e.ID));

            Entry gv = Search("http://video.google.com/videoplay?docid=7700112233", 1, EnumProvider.GoogleVideo).Single();
            Assert.Equal("7700112233", gv.ID);
            // The thumbnail address ends with an empty sz= parameter.
            Assert.Equal("http://video.google.com/thumbs/7700112233.jpg?sz=", gv.ThumbnailUri);
            // A GoogleVideo search by keyword gives null, unlike other providers' empty array.
            Assert.Null(Search("mammoth", 1, EnumProvider.GoogleVideo));
        }

        [Fact]
        public void YouTubeParsingTakesOptionalFieldsWhenPresentAndSkipsEntriesWithoutTitle()
        {
            // Four entries: A1 has only the required fields, B2 has no title and is dropped, C3
            // has every field, and D4 lacks the closing video-clear-list-left div, so it is not
            // picked up.
            string page = "<div class=\"video-entry\"><a href=\"/watch?v=A1\" title=\"Only - Required\"></a><div class=\"video-clear-list-left\">"
                + "<div class=\"video-entry\"><a href=\"/watch?v=B2\"></a><div class=\"video-clear-list-left\">"
                + "<div class=\"video-entry\"><a href=\"/watch?v=C3\" title=\"All - Fields\" thumb=\"http://i.example/c3.jpg\"></a><span>4:05</span>"
                + "<p class=\"video-description\">\n  <b>Big</b> one\n</p><div class=\"video-clear-list-left\">"
                + "<div class=\"video-entry\"><a href=\"/watch?v=D4\" title=\"No - End\"></a>";
            // The embed markup is percent-encoded one character at a time, so '<' becomes %3C, and
            // the parser has to unescape it to find fmt_url_map.
            string watch = "<script>var swfHTML = \"" + string.Concat("<embed flashvars=\"fmt_url_map=5|http://v9.lscache.example/get?id=C3,18|http://x\">".Select(c => "%" + ((int)c).ToString("X2"))) + "\";</script>";
            using (new CannedWeb(new Dictionary<string, string> { { "/results?", page }, { "/watch?v=C3", watch } }))
            {
                Entry[] found = Search("anything", 1, EnumProvider.YouTube);

                Assert.Equal(new[] { "A1", "C3" }, found.Select(e => e.ID));
                // Missing fields fall back to defaults: the description "Keine Beschreibung" and a
                // runtime of 1 second.
                Assert.Equal("Keine Beschreibung", found[0].Description);
                Assert.Equal(1, found[0].DurationSec);
                // Padding to five characters accepts either "4:05" or "04:05".
                Assert.Equal("04:05", found[1].Duration.PadLeft(5, '0'));
                // Tags are stripped and the surrounding whitespace and line breaks are trimmed.
                Assert.Equal("Big one", found[1].Description);
                Assert.Equal("http://i.example/c3.jpg", found[1].ThumbnailUri);
                // Of the fmt_url_map pairs 5 and 18, the download address is the format-5 one.
                Assert.Equal("http://v9.lscache.example/get?id=C3", ProviderManager.Instance.ProviderList[0].GetDownloadUri(found[1]));
                // A1 has no canned watch page, so the proxy answers 404 and the result is null.
                Assert.Null(ProviderManager.Instance.ProviderList[0].GetDownloadUri(found[0]));
            }
        }

        [Fact]
        public void PlaylistLooksUpEachItemOnceInARow()
        {
            // The feed lists P1, P1, P2, P1; only the repeat that directly follows is dropped.
            string feed = "<a href='http://www.youtube.com/watch?v=P1&x'/><a href='http://www.youtube.com/watch?v=P1&y'/>"
                + "<a href='http://www.youtube.com/watch?v=P2&x'/><a href='http://www.youtube.com/watch?v=P1&z'/>";
            using (new CannedWeb(new Dictionary<string, string>
            {
                { "/playlists/PL9", feed },
                { "/videos/P1", "<title type='text'>One - Song</title><media duration='61'/>" },
                { "/videos/P2", "<title type='text'>Two - Song</title>" }
            }))
            {
                // The "p=PL9" inside the query is what turns it into a playlist request for PL9.
                Entry[] found = Search("see p=PL9", 1, EnumProvider.YouTube);

                Assert.Equal(new[] { "P1", "P2", "P1" }, found.Select(e => e.ID));
                Assert.Equal(61, found[0].DurationSec);
                // With no media duration given, P2's runtime defaults to one second.
                Assert.Equal("00:01", found[1].Duration);
            }
        }

        [Fact]
        public void MarkerSearchesNeedIdAndTitleAndReadStarsRuntimesAndRatings()
        {
            using (new CannedWeb(new Dictionary<string, string>
            {
                { "myvideo.de/news.php", "javascript:WL(\"1\"<a href='/watch/11/x' class='entry-title'>Star - Gazer</a><img src='http://t/11.jpg'/>"
                    + "<img src='m_star_red_0.gif'/><img src='m_star_red_0.gif'/><img src='m_star_half_0.gif'/><img src='m_star_grey_0.gif'/> 3:07</span> sCenter vAdded"
                    + "javascript:WL(\"2\"<a class='entry-title'>No - Id</a> sCenter vAdded" },
                { "rcmovie.de/search/", "search_hover1 <a href=\"http://www.rcmovie.de/video/r1/x/\" title=\"Seconds - Only\"></a><br />Nice <i>clip</i> Dabei seit: 2010 Laufzeit: 125</div></td>" },
                { "metacafe.com/tags/", "<li class=\"catalogItem\"><a href=\"/watch/77/x/\" title=\"Bare - Minimum\"></a></li>"
                    + "<li class=\"catalogItem\"><a title=\"No - Id\"></a></li>"
                    + "<li class=\"catalogItem\"><a href=\"/watch/78/x/\" title=\"Rated - Clip\"></a><span class=\"rating\">3.5</span><span class=\"duration\">1:02</span></li>" }
            }))
            {
                Entry mv = Search("x", 1, EnumProvider.MyVideo).Single();
                Assert.Equal(2.5f, mv.Rating);
                Assert.Equal(187, mv.DurationSec);
                Assert.Equal("http://t/11.jpg", mv.ThumbnailUri);

                Entry rc = Search("x", 1, EnumProvider.RCMovie).Single();
                Assert.Equal(125, rc.DurationSec);
                Assert.Equal("Nice clip", rc.Description);

                Entry[] mc = Search("x", 1, EnumProvider.Metacafe);
                Assert.Equal(new[] { "77", "78" }, mc.Select(e => e.ID));
                // Without a rating span, StrRating reads "Keine Bewertung".
                Assert.Equal("Keine Bewertung", mc[0].StrRating);
                Assert.Null(mc[0].ThumbnailUri);
                Assert.Equal(3.5f, mc[1].Rating);
                // 1:02 converts to 62 seconds.
                Assert.Equal(62, mc[1].DurationSec);
            }
        }
    }
}
