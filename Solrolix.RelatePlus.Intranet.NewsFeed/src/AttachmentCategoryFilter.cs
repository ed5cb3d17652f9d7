/*
 * A category filter whose type tells the news-feed manager to keep published default-target
 * stories whose actors carry an attachment in the category.
 */
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    public class AttachmentCategoryFilter : CategoryFilter
    {
        public AttachmentCategoryFilter()
        {
        }

        public AttachmentCategoryFilter(ICategory category) : base(category)
        {
        }

        /// <summary>
        /// Hides the base TryParse. The base parser resolves the category, which is rewrapped here
        /// so callers receive this subtype; when parsing fails, the out value is null and false is
        /// returned.
        /// </summary>
        public new static bool TryParse(string uniqueName, out IFilter filter)
        {
            IFilter categoryFilter;
            bool parsed = CategoryFilter.TryParse(uniqueName, out categoryFilter);
            if (parsed)
            {
                ICategory category = ((CategoryFilter)categoryFilter).Category;
                filter = new AttachmentCategoryFilter(category);
            }
            else
            {
                filter = null;
            }
            return parsed;
        }
    }
}
