// Stand-in for the host platform: sort order of club queries.
using EPiServer.Common.Sorting;

namespace EPiServer.Community.Club
{
    /// <summary>Header, Name and Title all mean the club's name (its Header).</summary>
    public enum ClubSortField
    {
        Header = 0,
        Name = Header,
        Title = Header
    }

    public class ClubSortOrder
    {
        public ClubSortOrder(ClubSortField field, SortingDirection direction)
        {
            Direction = direction;
        }

        internal SortingDirection Direction { get; private set; }
    }
}
