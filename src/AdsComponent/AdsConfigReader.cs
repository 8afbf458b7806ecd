using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Xml;

namespace TubeBox.AdsComponent
{
    /// <summary>
    /// Reads the ads list: one &lt;ad&gt; element per banner, each property of AdConfig a child
    /// element of the same name (HTML holds markup, or an address when IsUrl is true).
    /// </summary>
    class AdsConfigReader
    {
        private static readonly AdsConfigReader _instance = new AdsConfigReader();

        public static AdsConfigReader Instance
        {
            get { return _instance; }
        }

        private AdsConfigReader()
        {
        }

        /// <summary>
        /// A list that can't be fetched or read is logged and gives an empty array.
        /// </summary>
        public AdConfig[] ReadFromXml(string uri)
        {
            List<AdConfig> ads = new List<AdConfig>();
            try
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient wc = new WebClient())
                {
                    doc.LoadXml(wc.DownloadString(uri));
                }

                foreach (XmlElement ad in doc.SelectNodes("/ads/ad"))
                {
                    AdConfig config = new AdConfig();
                    config.HTML = ad["HTML"].InnerText;
                    config.IsUrl = ReadBool(ad, "IsUrl");
                    config.Keywords = ReadBool(ad, "Keywords");
                    config.Frequency = ReadInt(ad, "Frequency");
                    config.MarginTop = ReadInt(ad, "MarginTop");
                    config.MarginLeft = ReadInt(ad, "MarginLeft");
                    ads.Add(config);
                }
            }
            catch (Exception ex)
            {
                Logger.LogMessage("Cannot read ads list from: " + uri);
                Logger.LogException(ex);
                return new AdConfig[0];
            }

            return ads.ToArray();
        }

        private static bool ReadBool(XmlElement ad, string name)
        {
            return ad[name] != null && bool.Parse(ad[name].InnerText.Trim());
        }

        private static int ReadInt(XmlElement ad, string name)
        {
            return ad[name] == null ? 0 : int.Parse(ad[name].InnerText.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
