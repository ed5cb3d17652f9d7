// Stand-in for the host platform: a list of categories.
using System.Collections.Generic;

namespace EPiServer.Common.Categories
{
    public class CategoryCollection : List<ICategory>
    {
        public CategoryCollection()
        {
        }

        public CategoryCollection(IEnumerable<ICategory> categories)
            : base(categories)
        {
        }
    }
}
