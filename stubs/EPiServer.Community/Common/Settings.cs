// Stand-in for the host platform: the community's own key/value settings.
using System.Collections.Concurrent;

namespace EPiServer.Common
{
    public static class Settings
    {
        private static readonly ConcurrentDictionary<string, string> _values = new ConcurrentDictionary<string, string>();

        /// <summary>Null when the key has no value.</summary>
        public static string GetSetting(string key)
        {
            string value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        public static void SetSetting(string key, string value)
        {
            _values[key] = value;
        }
    }
}
