// Stand-in for the host platform: sort order of comment lists.
using EPiServer.Common.Sorting;

namespace EPiServer.Common.Comments
{
    public enum CommentSortField
    {
        Created
    }

    public class CommentSortOrder
    {
        public CommentSortOrder(CommentSortField field, SortingDirection direction)
        {
            Field = field;
            Direction = direction;
        }

        internal CommentSortField Field { get; private set; }

        internal SortingDirection Direction { get; private set; }
    }
}
