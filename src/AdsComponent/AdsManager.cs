/*
 * Picks ad banners at random, weighted by each ad's Frequency, from a list read once when the
 * single shared instance is built.
 */
using System;
using System.Collections.Generic;

namespace TubeBox.AdsComponent
{
    class AdsManager
    {
        private const String UriAdsInfo = "http://ads.example/ads_info.xml";

        private List<AdConfig> _adsDB = new List<AdConfig>();
        private int _maxFreq;

        private Random _rnd = new Random();

        private static readonly AdsManager _instance = new AdsManager();

        public static AdsManager Instance
        {
            get { return _instance; }
        }

        private AdsManager()
        {
            AdConfig[] adConfigs = AdsConfigReader.Instance.ReadFromXml(UriAdsInfo);

            foreach (AdConfig adConfig in adConfigs)
            {
                _maxFreq += adConfig.Frequency;
                _adsDB.Add(adConfig);
            }
        }

        public AdConfig GetNextBanner()
        {
            if (_adsDB.Count > 0)
            {
                // With frequencies 2 and 3, _maxFreq is 5 and rndFreq is 0–4, so 0–1 returns the
                // first ad and 2–4 the second.
                int rndFreq = _rnd.Next(0, _maxFreq);
                int currentFreq = 0;

                foreach (AdConfig currentAd in _adsDB)
                {
                    currentFreq += currentAd.Frequency;
                    if (currentFreq > rndFreq)
                    {
                        return currentAd;
                    }
                }
            }

            // Reached with no ads, or when every frequency is zero, since Next(0, 0) yields 0 and
            // the running sum never exceeds it.
            return new AdConfig();
        }
    }
}
