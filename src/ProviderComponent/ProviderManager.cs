/*
 * Holds one instance of each video provider, indexed by its EnumProvider value, and runs searches
 * asynchronously through delegate BeginInvoke. Keyword searches go to the chosen provider's
 * StartSearch. URL searches try each ID-search handler in turn. Each begin method passes its own
 * delegate as the async state, so the callback can cast AsyncState back and call EndInvoke to get
 * the result.
 */
using System;
using System.Collections.Generic;

namespace TubeBox.ProviderComponent
{
    class ProviderManager
    {
        private static readonly ProviderManager _instance = new ProviderManager();

        private readonly DelegateSearchEntries _delegateSearchEntries;
        private readonly DelegateSearchByID _delegateSearchByID;

        public Provider[] ProviderList { get; private set; }

        List<ISearchable> _idSearchable = new List<ISearchable>();

        private ProviderManager()
        {
            // The array is one shorter than the enum's value count, so one EnumProvider value has
            // no slot. Each provider below is stored at the index of its own enum value.
            ProviderList = new Provider[Enum.GetValues(typeof(EnumProvider)).Length - 1];

            ProviderList[(int)EnumProvider.YouTube] = new YouTube.YouTube();
            ProviderList[(int)EnumProvider.Metacafe] = new Metacafe.Metacafe();
            ProviderList[(int)EnumProvider.GoogleVideo] = new GoogleVideo.GoogleVideo();
            ProviderList[(int)EnumProvider.RCMovie] = new RcMovie.RCMovie();
            ProviderList[(int)EnumProvider.YouPorn] = new YouPorn.YouPorn();
            ProviderList[(int)EnumProvider.MyVideo] = new MyVieo.MyVideo();
            ProviderList[(int)EnumProvider.RedTube] = new RedTube.RedTube();
            ProviderList[(int)EnumProvider.PornHub] = new PornHub.PornHub();

            _delegateSearchEntries = new DelegateSearchEntries(SearchEntries);
            _delegateSearchByID = new DelegateSearchByID(SearchByID);

            _idSearchable.Add(new YouTube.YouTube_IdSearch());
            _idSearchable.Add(new MyVieo.MyVideo_IdSearch());
        }

        public static ProviderManager Instance
        {
            get { return _instance; }
        }

        private Entry[] SearchEntries(string searchString, int page, EnumProvider provider)
        {
            // An enum value whose index falls outside ProviderList throws inside the asynchronous
            // call. That exception is rethrown when the callback calls EndInvoke.
            return ProviderList[(int)provider].StartSearch(searchString, page);
        }

        private Entry SearchByID(string url)
        {
            Entry[] entries;

            foreach (ISearchable searchMask in _idSearchable)
            {
                entries = searchMask.Search(url, 0);
                if (entries != null)
                {
                    // A handler that returns null counts as not handling the URL, and the next one
                    // is tried. A non-null but empty array ends the search with null.
                    return entries.Length > 0 ? entries[0] : null;
                }
            }

            return null;
        }

        public void BeginInvokeSearchEntries(string searchString, int page, EnumProvider provider, AsyncCallback callback)
        {
            _delegateSearchEntries.BeginInvoke(searchString, page, provider, callback, _delegateSearchEntries);
        }

        public void BeginInvokeSearchByID(string url, AsyncCallback callback)
        {
            _delegateSearchByID.BeginInvoke(url, callback, _delegateSearchByID);
        }

        public delegate Entry[] DelegateSearchEntries(string searchString, int page, EnumProvider provider);
        public delegate Entry DelegateSearchByID(string url);
    }
}
