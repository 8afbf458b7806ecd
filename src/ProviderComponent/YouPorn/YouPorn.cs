/*
 * Provider for one video site. It fills the watch-page template with an entry's ID and fetches
 * that page with a fixed cookie header. It returns the first download link the regex finds, or
 * null.
 */
using System;
using TubeBox.ProviderComponent.YouPorn;
using System.Net;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.YouPorn
{
    class YouPorn: Provider
    {
        /// <summary>
        /// Captures text starting with the download host prefix up to the next double quote, which
        /// is where the HTML attribute value ends.
        /// </summary>
        Regex _rxMagic = new Regex(@"(?<url>http://download[^""]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        
        WebHeaderCollection _cookies = new WebHeaderCollection();

        public YouPorn()
        {
            _searchChain.Add(new YouPorn_KeywordSearch());

            _watchUri = "http://youporn.com/watch/%video_id%/";

            HasMatureContent = true;

            PreviewSize = new System.Drawing.Size(430, 367);

            _cookies.Add("Cookie: age_check=1");
        }

        public override string GetDownloadUri(Entry entry)
        {
            string html = Util.GetHtmlSource(_watchUri.Replace("%video_id%", entry.ID), _cookies, null);

            Match m = _rxMagic.Match(html);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }

            return null;
        }
    }
}
