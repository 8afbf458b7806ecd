/*
 * Holds the settings for one ad: the HTML or URL to show, keyword and frequency values, and the
 * top and left margins. ToString lays these out as one tab-aligned label/value line per property.
 */
using System;

namespace TubeBox.AdsComponent
{
    internal class AdConfig
    {
        #region Properties
        public string HTML
        {
            get;
            set;
        }

        public bool IsUrl
        {
            get;
            set;
        }

        public bool Keywords
        {
            get;
            set;
        }

        public int Frequency
        {
            get;
            set;
        }

        public int MarginTop
        {
            get;
            set;
        }

        public int MarginLeft
        {
            get;
            set;
        }
        #endregion

        #region Instance Methods
        public override string ToString()
        {
            // The format indexes are out of order so that IsUrl (argument {5}) prints second,
            // directly under HTML, while its argument stays last.
            return String.Format("HTML:\t{0}\r\nIsUrl:\t\t{5}\r\nKeywords:\t{1}\r\nFrequency:\t{2}\r\nMarginTop:\t{3}\r\nMarginLeft:\t{4}",
                this.HTML, this.Keywords, this.Frequency, this.MarginTop, this.MarginLeft, this.IsUrl);
        }
        #endregion
    }
}
