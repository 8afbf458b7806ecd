/*
 * Switches the UI language of the calling thread and looks up localized strings in the embedded
 * resource set. A single shared instance maps each supported language value to its culture.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Reflection;

namespace TubeBox.Language
{
    class I18N
    {
        private static readonly I18N _instance = new I18N();
        
        private readonly Hashtable _languages = new Hashtable();
        private readonly ResourceManager _resManager = new ResourceManager("TubeBox.Language.Strings", Assembly.GetExecutingAssembly());

        public static I18N Instance
        {
            get { return _instance; }
        }

        private I18N()
        {
            _languages.Add(EnumLanguage.English, new CultureInfo("en-US"));
            _languages.Add(EnumLanguage.Deutsch, new CultureInfo("de-DE"));
            _languages.Add(EnumLanguage.Italiano, new CultureInfo("it-IT"));
        }

        public void SetLanguage(EnumLanguage language)
        {            
            // Affects only the calling thread, and GetLocalizedString resolves its lookups against
            // that thread's UI culture.
            Thread.CurrentThread.CurrentUICulture = _languages[language] as CultureInfo;
        }

        public string GetLocalizedString(string tag, params object[] args)
        {
            string localizedString = _resManager.GetString(tag);
            
            // A missing or empty resource is logged and returned as a visible marker instead of
            // throwing, so tag "Foo" gives "ERR: Foo".
            if (string.IsNullOrEmpty(localizedString))
            {
                Logger.LogMessage("Cannot find localized string for '" + tag + "' in language " + Thread.CurrentThread.CurrentUICulture.NativeName);
                return "ERR: " + tag;
            }

            // Placeholders are replaced by plain text substitution, so "{0} of {1}" with args 3
            // and 7 gives "3 of 7". A null argument throws on ToString.
            for (int i = 0; i < args.Length; i++)
            {
                localizedString = localizedString.Replace("{" + i + "}", args[i].ToString());
            }

            return localizedString.Replace("{n}", Environment.NewLine);
        }
    }
}
