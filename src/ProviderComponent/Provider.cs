using System;
using System.Drawing;
using System.Collections.Generic;

namespace TubeBox.ProviderComponent
{
    /// <summary>
    /// Base class for all Provider
    /// </summary>
    abstract class Provider
    {
        #region Protected Member
        /// <summary>
        /// A series of ISearchable that will be checked one by one during a search
        /// </summary>
        protected List<ISearchable> _searchChain = new List<ISearchable>();

        /// <summary>
        /// Template-uri in which the video id will be placed
        /// </summary>
        protected string _watchUri = string.Empty;
        /// <summary>
        /// Template for the download link; subclasses may build the link differently in
        /// GetDownloadUri.
        /// </summary>
        protected string _downloadUri = string.Empty;
        protected string _playerHtml = string.Empty;
        #endregion

        #region Public Member
        /// <summary>
        /// Preferred size for preview
        /// </summary>
        public Size PreviewSize { get; protected set; }

        /// <summary>
        /// If provider has porn-content, this will be set to true
        /// </summary>
        public bool HasMatureContent { get; protected set; }

        /// <summary>
        /// Asks each searchable in order and returns the first non-null result; an empty array
        /// counts as an answer and stops the chain. Null means no searchable accepted the input.
        /// </summary>
        public Entry[] StartSearch(string searchStr, int pageNum)
        {
            foreach (ISearchable s in _searchChain)
            {
                Entry[] ret = s.Search(searchStr, pageNum);
                if (ret != null)
                {
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// Every occurrence of "%video_id%" in the template is replaced by the entry's ID; with the
        /// default empty template the result is an empty string.
        /// </summary>
        public string GetWatchUri(Entry e)
        {
            return _watchUri.Replace("%video_id%", e.ID);
        }

        public string GetPlayerHtml(Entry e)
        {
            return _playerHtml.Replace("%video_id%", e.ID);
        }

        public abstract string GetDownloadUri(Entry entry);
        #endregion
    }
}
