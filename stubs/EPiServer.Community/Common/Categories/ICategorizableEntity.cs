// Stand-in for the host platform: an entity that has categories.
namespace EPiServer.Common.Categories
{
    public interface ICategorizableEntity : IEntity
    {
        CategoryCollection Categories { get; }
    }
}
