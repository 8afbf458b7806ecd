/*
 * Exception for download failures that can carry the Entry the failure concerns along with the
 * message; Entry stays null unless the two-argument constructor or the setter supplies one.
 */
using System;

namespace TubeBox.ExceptionHandling
{
    class DownloadException : Exception
    {
        private Entry mEntry;

        /// <summary>
        /// Gets or sets the valid <see cref="Entry"/> object.
        /// </summary>
        public Entry Entry
        {
            get
            {
                return mEntry;
            }
            set
            {
                mEntry = value;
            }
        }
        #region "Construction and Destruction"

        public DownloadException()
        {
        }

        public DownloadException(string message)
            : base(message)
        {
        }
        public DownloadException(Entry entry, string message)
            : base(message)
        {
            mEntry = entry;
        }
        #endregion
    }
}
