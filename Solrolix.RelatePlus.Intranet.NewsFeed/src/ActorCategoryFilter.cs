/*
 * A category filter whose type alone tells the news-feed manager to match the category against the
 * users who authored a story. It adds no state of its own.
 */
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    public class ActorCategoryFilter : CategoryFilter
    {
        public ActorCategoryFilter()
        {
        }

        public ActorCategoryFilter(ICategory category) : base(category)
        {
        }

        /// <summary>
        /// Hides the base TryParse. The base parser resolves the category from the name, and that
        /// category is rewrapped here so the result has this type; when parsing fails, filter is
        /// null.
        /// </summary>
        public new static bool TryParse(string uniqueName, out IFilter filter)
        {
            IFilter categoryFilter;
            bool parsed = CategoryFilter.TryParse(uniqueName, out categoryFilter);
            if (parsed)
            {
                ICategory category = ((CategoryFilter) categoryFilter).Category;
                filter = new ActorCategoryFilter(category);
            }
            else
            {
                filter = null;
            }
            return parsed;
        }
    }
}
