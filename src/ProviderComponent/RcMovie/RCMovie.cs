/*
 * Sets up the RcMovie provider with a keyword searcher in the search chain, URL templates for the
 * watch page, the flash video and the embedded player, and the preview size. GetDownloadUri
 * fetches the entry's watch page, reads the file name and server number written into it, and fills
 * them into the download template.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;

namespace TubeBox.ProviderComponent.RcMovie
{
    class RCMovie : Provider
    {
        /// <summary>
        /// The dot before flv matches any character. The file name is taken from the first quoted
        /// pair that follows "file".
        /// </summary>
        Regex _rxMagicFileName = new Regex("\"file\",\"(?<filename>[^\"]+.flv)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        Regex _rxMagicServer = new Regex("\"server\",\"(?<server>\\d+)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        public RCMovie() : base() 
        {
            _searchChain.Add(new RCMovie_KeywordSearch());
            _watchUri = "http://www.rcmovie.de/video/%video_id%/";
            _downloadUri = "http://video-server%server%.rcmovie.de/flvideo/%filename%";
            _playerHtml = "<object width=\"450\" height=\"360\" classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0\"><param name=\"movie\" value=\"http://www.rcmovie.de/embed/%video_id%\"></param><param name=\"wmode\" value=\"transparent\" /><embed src=\"http://www.rcmovie.de/embed/%video_id%\" type=\"application/x-shockwave-flash\" wmode=\"transparent\" width=\"450\" height=\"360\"></embed></object>";
            PreviewSize = new Size(467, 392);
        }

        public override string GetDownloadUri(Entry entry)
        {
            string html = Util.GetHtmlSource(GetWatchUri(entry), null, null);

            Match mFileName = this._rxMagicFileName.Match(html);
            Match mServer = this._rxMagicServer.Match(html);

            // Both values must be found, otherwise null is returned and there is no download
            // address.
            if (mFileName.Success && mServer.Success)
            {
                return _downloadUri.Replace("%server%", mServer.Groups[1].Value).Replace("%filename%", mFileName.Groups[1].Value);
            }
            else
            {
                return null;
            }
        }
    }
}
