// Stand-in for the host platform: the category class of the category tree.
namespace EPiServer.Common.Categories
{
    public class Category : FrameworkEntityBase, ICategory
    {
        private readonly int _parentId;

        public Category(string name, ICategory parent)
        {
            Name = name;
            _parentId = parent == null ? 0 : parent.ID;
        }

        public string Name { get; private set; }

        public ICategory Parent
        {
            get { return _parentId == 0 ? null : CategoryHandler.Instance.GetCategory(_parentId); }
        }

        public CategoryCollection Children
        {
            get { return CategoryHandler.Instance.GetCategories(this); }
        }

        internal int ParentID
        {
            get { return _parentId; }
        }
    }
}
