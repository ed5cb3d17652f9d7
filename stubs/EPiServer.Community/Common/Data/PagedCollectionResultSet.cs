// Stand-in for the host platform: one page of a result, with the total count.
using System.Collections;

namespace EPiServer.Common.Data
{
    public class PagedCollectionResultSet
    {
        public PagedCollectionResultSet(ICollection collection, int totalItems)
        {
            Collection = collection;
            TotalItems = totalItems;
        }

        public ICollection Collection { get; private set; }

        public int TotalItems { get; private set; }
    }
}
