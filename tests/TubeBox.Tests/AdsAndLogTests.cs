/*
 * Checks the ads and logging components through their singletons. GetNextBanner must draw from two
 * configured ads in a weighted ratio, and an ads list that cannot be read must give an empty
 * result. Logger must copy exceptions, inner exceptions and raw lines to each registered writer
 * and to DefaultLog until the writer is removed. Lines logged from several threads at once must
 * each arrive whole.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using TubeBox.AdsComponent;
using Xunit;

namespace TubeBox.Tests
{
    public class AdsAndLogTests : UiTest
    {
        [Fact]
        public void BannersFromTheAdsListArePickedByFrequency()
        {
            // 800 draws keep the frequency ratio checked at the end within its 2.0 to 4.5 band,
            // and Distinct counting 2 means the manager hands out the same two AdConfig objects
            // every time.
            AdConfig[] picks = Enumerable.Range(0, 800).Select(i => AdsManager.Instance.GetNextBanner()).ToArray();

            AdConfig html = picks.First(a => !a.IsUrl);
            AdConfig url = picks.First(a => a.IsUrl);
            Assert.Equal(2, picks.Distinct().Count());
            Assert.Contains("Container-Portal", html.HTML);
            Assert.Equal(new[] { 30, 220 }, new[] { html.MarginTop, html.MarginLeft });
            Assert.True(url.Keywords);
            Assert.StartsWith("http://media-portal.example/", url.HTML);
            double ratio = picks.Count(a => a == html) / (double)picks.Count(a => a == url);
            Assert.InRange(ratio, 2.0, 4.5);
        }

        [Fact]
        public void AnAdsListThatCannotBeReadGivesNoAds()
        {
            Assert.Empty(AdsConfigReader.Instance.ReadFromXml("http://ads.example/missing.xml"));
            Assert.Empty(AdsConfigReader.Instance.ReadFromXml("http://media-portal.example/"));
        }

        [Fact]
        public void LoggerReachesEveryObserverAndTheDefaultLog()
        {
            var observer = new StringWriter();
            Assert.True(Logger.AddObserver(observer));
            // Adding the same writer again returns false, so a writer is registered at most once.
            Assert.False(Logger.AddObserver(observer));
            try
            {
                Logger.LogException(new Exception("outer mammoth", new InvalidOperationException("inner mammoth")));
                Logger.LogRawMessage("raw mammoth");
            }
            finally
            {
                // Removal sits in finally so a failing log call cannot leave the StringWriter
                // registered for later tests; the true result also proves it was still registered.
                Assert.True(Logger.RemoveObserver(observer));
            }
            Logger.LogMessage("after removal");

            string seen = observer.ToString();
            Assert.Contains("outer mammoth", seen);
            Assert.Contains("-> Inner Exception:", seen);
            Assert.Contains("inner mammoth", seen);
            Assert.Contains("raw mammoth" + Environment.NewLine, seen);
            Assert.DoesNotContain("after removal", seen);
            Assert.Contains("inner mammoth", Logger.DefaultLog);
            Assert.Contains("after removal", Logger.DefaultLog);
        }

        [Fact]
        public void LinesLoggedFromSeveralThreadsAtOnceAllReachTheDefaultLogWhole()
        {
            Exception failure = null;
            Thread[] writers = Enumerable.Range(0, 4).Select(t => new Thread(() =>
            {
                try
                {
                    for (int i = 0; i < 5000; i++)
                    {
                        Logger.LogMessage("race " + t + " " + i);
                        if (i % 500 == 0) Assert.NotNull(Logger.DefaultLog);
                    }
                }
                catch (Exception ex) { failure = ex; }
            })).ToArray();
            foreach (Thread writer in writers) writer.Start();
            foreach (Thread writer in writers) writer.Join();

            Assert.Null(failure);
            // Each match must be a whole line: a bracketed prefix, one space, then the message and
            // nothing more, so two messages mixed on one line would not match; 4 threads times
            // 5000 lines gives the 20000 distinct matches expected.
            var whole = Regex.Matches(Logger.DefaultLog, @"^\[[^\]\r\n]+\] (race \d \d+)\r?$", RegexOptions.Multiline)
                .Cast<Match>().Select(m => m.Groups[1].Value);
            Assert.Equal(20000, whole.Distinct().Count());
        }
    }
}
