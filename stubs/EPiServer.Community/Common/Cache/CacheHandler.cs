// Stand-in for the host platform: an in-memory object cache keyed by key parts, with expiry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Common.Cache
{
    public class CacheHandler
    {
        private static readonly CacheHandler _instance = new CacheHandler();
        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
        private readonly object _lock = new object();

        public static CacheHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>The cached object of the key; on a miss or after expiry, method(args), cached for cacheTime.</summary>
        public object GetCachedObject(Delegate method, object[] args, TimeSpan cacheTime, params string[] cacheKey)
        {
            string key = Join(cacheKey);
            lock (_lock)
            {
                Entry entry;
                if (_entries.TryGetValue(key, out entry) && entry.Expires > DateTime.UtcNow)
                {
                    return entry.Value;
                }
            }
            object value = method.DynamicInvoke(args);
            lock (_lock)
            {
                _entries[key] = new Entry { Parts = cacheKey, Value = value, Expires = DateTime.UtcNow + cacheTime };
            }
            return value;
        }

        /// <summary>Drops every entry whose key starts with these parts.</summary>
        public void RemoveCachedObject(string[] cacheKey)
        {
            lock (_lock)
            {
                foreach (string key in _entries.Where(e => e.Value.Parts.Take(cacheKey.Length).SequenceEqual(cacheKey)).Select(e => e.Key).ToList())
                {
                    _entries.Remove(key);
                }
            }
        }

        private static string Join(string[] parts)
        {
            return string.Join("\u001f", parts);
        }

        private class Entry
        {
            public string[] Parts;
            public object Value;
            public DateTime Expires;
        }
    }
}
