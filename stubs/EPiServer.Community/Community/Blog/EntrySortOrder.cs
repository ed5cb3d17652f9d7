// Stand-in for the host platform: sort order and publication filter of entry queries.
using EPiServer.Common.Sorting;

namespace EPiServer.Community.Blog
{
    /// <summary>Created and Date both mean the time the entry was added.</summary>
    public enum EntrySortField
    {
        Created = 0,
        Date = Created
    }

    /// <summary>
    /// Entries are published when added and have no end date here, so both states select
    /// every entry.
    /// </summary>
    public enum EntryPublishState
    {
        Published = 0,
        IncludeExpired = 1
    }

    public class EntrySortOrder
    {
        public EntrySortOrder(EntrySortField field, SortingDirection direction)
        {
            Direction = direction;
        }

        internal SortingDirection Direction { get; private set; }
    }
}
