// Stand-in for the host platform: matches items whose access list names one of the given users or groups.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace EPiServer.Search.Queries.Lucene
{
    public class AccessControlListQuery : IQueryExpression
    {
        private readonly Collection<string> _items = new Collection<string>();

        public Collection<string> Items
        {
            get { return _items; }
        }

        public bool IsMatch(IndexRequestItem item)
        {
            return item.AccessControlList.Any(entry => _items.Contains(entry, StringComparer.OrdinalIgnoreCase));
        }
    }
}
