// Stand-in for the host platform: the in-memory search index and its queries.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EPiServer.Search.Queries;

namespace EPiServer.Search
{
    public class SearchHandler
    {
        private const string DefaultIndexName = "default";

        private static readonly SearchHandler _instance = new SearchHandler();
        private readonly Dictionary<string, IndexRequestItem> _items = new Dictionary<string, IndexRequestItem>();
        private readonly object _lock = new object();

        public static SearchHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Add and Update store the item under its id (replacing an earlier one), Remove drops it, None does nothing.</summary>
        public void UpdateIndex(IndexRequestItem item)
        {
            lock (_lock)
            {
                switch (item.IndexAction)
                {
                    case IndexAction.Add:
                    case IndexAction.Update:
                        _items[item.Id] = item;
                        break;
                    case IndexAction.Remove:
                        _items.Remove(item.Id);
                        break;
                }
            }
        }

        /// <summary>The items matching the query that are still published, newest first; page 1 is the first page.</summary>
        public SearchResults GetSearchResults(IQueryExpression query, int page, int pageSize)
        {
            List<IndexRequestItem> hits;
            lock (_lock)
            {
                DateTime now = DateTime.Now;
                hits = _items.Values
                    .Where(i => (i.PublicationEnd == null || i.PublicationEnd > now) && query.IsMatch(i))
                    .OrderByDescending(i => i.Modified)
                    .ThenByDescending(i => i.Created)
                    .ToList();
            }
            int skip = (Math.Max(page, 1) - 1) * pageSize;
            var pageItems = hits.Skip(skip).Take(pageSize).Select(i => new IndexResponseItem(i)).ToList();
            return new SearchResults(new Collection<IndexResponseItem>(pageItems), hits.Count);
        }

        /// <summary>Empties the index; "default" is the only index there is.</summary>
        public void ResetIndex(string namedIndex)
        {
            if (!string.Equals(namedIndex, DefaultIndexName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("No search index named '" + namedIndex + "'.", "namedIndex");
            }
            lock (_lock)
            {
                _items.Clear();
            }
        }
    }
}
