// Stand-in for the host platform: sort order of reply listings.
using EPiServer.Common.Sorting;

namespace EPiServer.Community.Forum
{
    public enum ReplySortField
    {
        DateCreated = 0
    }

    public class ReplySortOrder
    {
        public ReplySortOrder(ReplySortField field, SortingDirection direction)
        {
            Direction = direction;
        }

        internal SortingDirection Direction { get; private set; }
    }
}
