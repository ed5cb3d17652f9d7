// Stand-in for the host platform: sort direction.
namespace EPiServer.Common.Sorting
{
    public enum SortingDirection
    {
        Ascending,
        Descending
    }
}
