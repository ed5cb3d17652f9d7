// Stand-in for the host platform: one page of search hits and the total number of hits.
using System.Collections.ObjectModel;

namespace EPiServer.Search
{
    public class SearchResults
    {
        internal SearchResults(Collection<IndexResponseItem> indexResponseItems, int totalHits)
        {
            IndexResponseItems = indexResponseItems;
            TotalHits = totalHits;
        }

        public Collection<IndexResponseItem> IndexResponseItems { get; private set; }

        public int TotalHits { get; private set; }
    }

    public class IndexResponseItem
    {
        internal IndexResponseItem(IndexRequestItem item)
        {
            Id = item.Id;
            ItemType = item.ItemType;
        }

        public string Id { get; private set; }

        public string ItemType { get; private set; }
    }
}
