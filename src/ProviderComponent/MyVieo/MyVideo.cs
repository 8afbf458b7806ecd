using System;
using System.Text.RegularExpressions;
using System.Drawing;

namespace TubeBox.ProviderComponent.MyVieo
{
    class MyVideo : Provider
    {
        /// <summary>
        /// Captures the absolute http prefix that, in a watch page, sits directly before "thumbs"
        /// inside a single-quoted href.
        /// </summary>
        private Regex mRxMagic = new System.Text.RegularExpressions.Regex("href='(?<magic>http://[\\w\\.\\-/]+/)thumbs", System.Text.RegularExpressions.RegexOptions.Compiled);
        
        /// <summary>
        /// The search chain holds an ID search first and then a keyword search. The %video_id%
        /// placeholder in the watch URI and player HTML is replaced by an entry's ID.
        /// </summary>
        public MyVideo()
        {
            _searchChain.Add(new MyVideo_IdSearch());
            _searchChain.Add(new MyVideo_KeywordSearch());
            _watchUri = "http://www.myvideo.de/watch/%video_id%/";
            _playerHtml = "<object style='width:425px;height:367px;' width='425' height='367' type='application/x-shockwave-flash' data='http://www.myvideo.de/movie/%video_id%'><param name='movie' value='http://www.myvideo.de/movie/%video_id%'/><param name='AllowFullscreen' value='true' /><embed src='http://www.myvideo.de/movie/%video_id%' width='425' height='367'></embed></object>";
            PreviewSize = new Size(432, 391);
        }

        public override string GetDownloadUri(Entry entry)
        {
            // Fetches the watch page for the entry. If the download fails, GetHtmlSource returns
            // an empty string, the match fails, and the method yields null.
            string htmlSource = Util.GetHtmlSource(_watchUri.Replace("%video_id%", entry.ID), null, null);
            Match m = mRxMagic.Match(htmlSource);
            if (m.Success)
            {
                return String.Format("{0}{1}.flv", m.Groups[1].Value, entry.ID);
            }
            return null;
        }
    }
}
