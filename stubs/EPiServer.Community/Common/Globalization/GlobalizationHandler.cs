// Stand-in for the host platform: the store of translations per key and culture.
using System.Collections.Concurrent;
using System.Globalization;

namespace EPiServer.Common.Globalization
{
    public class GlobalizationHandler
    {
        private static readonly GlobalizationHandler _instance = new GlobalizationHandler();
        private readonly ConcurrentDictionary<string, string> _translations = new ConcurrentDictionary<string, string>();

        public static GlobalizationHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Null when the key has no translation in the culture.</summary>
        public string GetTranslation(string key, CultureInfo culture)
        {
            string translation;
            return _translations.TryGetValue(Key(key, culture), out translation) ? translation : null;
        }

        public void SetTranslation(string key, string translation, CultureInfo culture)
        {
            _translations[Key(key, culture)] = translation;
        }

        private static string Key(string key, CultureInfo culture)
        {
            return (culture ?? CultureInfo.InvariantCulture).Name + "|" + key;
        }
    }
}
