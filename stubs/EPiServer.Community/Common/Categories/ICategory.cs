// Stand-in for the host platform: a category in the category tree.
namespace EPiServer.Common.Categories
{
    public interface ICategory : IEntity
    {
        string Name { get; }

        /// <summary>Null for a root category.</summary>
        ICategory Parent { get; }

        CategoryCollection Children { get; }
    }
}
