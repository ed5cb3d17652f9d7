// Stand-in for the host platform: the category tree and the look-up of categorized entities.
using System;
using System.Collections;
using System.Linq;
using EPiServer.Common.Data;
using EPiServer.Common.Security;

namespace EPiServer.Common.Categories
{
    public class CategoryHandler : FrameworkFactoryBase
    {
        private static readonly CategoryHandler _instance = new CategoryHandler();
        private readonly EntityStore<Category> _categories = new EntityStore<Category>();

        public static CategoryHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Adds a category under its parent (a root category when it has none).</summary>
        public ICategory AddCategory(ICategory category)
        {
            Category stored = _categories.Add((Category)category);
            OnEntityAdded(stored);
            return stored;
        }

        /// <summary>Null when absent.</summary>
        public ICategory GetCategory(int id)
        {
            return _categories.Get(id);
        }

        /// <summary>By path of names from a root, e.g. "Parent/Child/"; null when absent.</summary>
        public ICategory GetCategory(string path)
        {
            ICategory found = null;
            foreach (string name in (path ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                found = GetCategories(found).FirstOrDefault(c => string.Equals(c.Name, name.Trim(), StringComparison.OrdinalIgnoreCase));
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        /// <summary>The root categories.</summary>
        public CategoryCollection GetCategories()
        {
            return GetCategories(null);
        }

        /// <summary>The children of parent (the roots when parent is null).</summary>
        public CategoryCollection GetCategories(ICategory parent)
        {
            int parentId = parent == null ? 0 : parent.ID;
            return new CategoryCollection(_categories.All.Where(c => c.ParentID == parentId).OrderBy(c => c.ID));
        }

        /// <summary>One page (1-based) of the stored entities of the type that have the category.</summary>
        public IEnumerable GetCategorizedItems(Type type, ICategory category, int page, int pageSize, out int totalItems)
        {
            var items = EntityProviderHandler.Instance.GetEntities(type)
                .OfType<ICategorizableEntity>()
                .Where(e => category != null && e.Categories.Any(c => EntityEqualityComparer.AreSame(c, category)))
                .OrderBy(e => e.ID);
            return EntityStore.Page(items, page, pageSize, out totalItems);
        }
    }
}
