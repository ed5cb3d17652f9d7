// Stand-in for the host platform: an entity with a header and an author.
namespace EPiServer.Common.Content
{
    public interface IContent : IEntity
    {
        string Header { get; }

        IAuthor Author { get; }
    }
}
