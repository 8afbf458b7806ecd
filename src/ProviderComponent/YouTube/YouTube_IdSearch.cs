/*
 * Looks up one video from a watch URL: it takes the ID from the URL, fetches the video's feed from
 * the info address, and scrapes the title, duration, description and thumbnail address into a new
 * Entry with regular expressions. A URL that does not match gives null, a feed without a title
 * gives an empty array, and a success gives an array with one entry.
 */
using System;
using System.Text.RegularExpressions;

namespace TubeBox.ProviderComponent.YouTube
{
	class YouTube_IdSearch : ISearchable
	{
		private const string APIInfoUrl = "http://gdata.youtube.com/feeds/api/videos/%video_id%";

		private Regex _rxTitle = new Regex(@"<title type='text'>(?<title>[^<]+)</title>",
                                               RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private Regex _rxDescription = new Regex(@"<content type='text'>(?<title>[^<]+)</content>",
                                               RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private Regex _rxRuntime = new Regex(@"duration='(?<duration>\d+)'",
													 RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private Regex _rxThumb = new Regex(@"(?<thumb>http://[^']+1.jpg)",
												   RegexOptions.IgnoreCase | RegexOptions.Compiled);

		private Regex _rxValidUrl = new Regex(@"http://\w+\.youtube.com/watch\?v=(?<id>[\w\d-_]+)",
                                               RegexOptions.IgnoreCase | RegexOptions.Compiled);

		#region ISearchable Members

		public Entry[] Search(string searchStr, int pageNum)
		{
			Match m = _rxValidUrl.Match(searchStr);
			string id = String.Empty;
			if (m.Success)
			{
				id = m.Groups["id"].Value;
			}
			else
			{
				return null;
			}

			string sUrl = APIInfoUrl.Replace("%video_id%", id);
			string sHtml = Util.GetHtmlSource(sUrl, null, null);

			Match mTitle = _rxTitle.Match(sHtml);
			if (mTitle.Success) // found
			{
				Entry e = new Entry();
				e.ID = id;
				e.Provider = EnumProvider.YouTube;
				e.Title = mTitle.Groups["title"].Value;

				Match mRuntime = _rxRuntime.Match(sHtml);
				if (mRuntime.Success)
				{
					// The feed gives whole seconds, so setting DurationSec also builds the mm:ss
					// text. A missing duration is stored as 0 and reads back as 1 second.
					e.DurationSec = Int32.Parse(mRuntime.Groups["duration"].Value);
				}
				else
				{
					e.DurationSec = 0;
				}

				Match mDescription = _rxDescription.Match(sHtml);
				if (mDescription.Success)
				{
                    e.Description = mDescription.Groups["title"].Value.Replace("\r\n", "");
				}

				Match mThumb = _rxThumb.Match(sHtml);
				if (mThumb.Success)
				{
					// Starts the background thumbnail download. Provider was set earlier, so the
					// provider's default image shows until the download finishes.
					e.ThumbnailUri = mThumb.Groups["thumb"].Value;
				}

				return new[] {e};
			}
			else // title not found
			{
				Logger.LogMessage("Cannot extract title from YouTube entry (" + searchStr + ")");
				return new Entry[] {};
			}
		}

		#endregion ISearchable Members
	}
}
