// Stand-in for the host platform: a search query part that decides whether an indexed item matches.
namespace EPiServer.Search.Queries
{
    public interface IQueryExpression
    {
        bool IsMatch(IndexRequestItem item);
    }
}
