using System.Linq;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A filter that filters on EPiServer category.
    /// </summary>
    public class CategoryFilter : IFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryFilter"/> class.
        /// </summary>
        public CategoryFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CategoryFilter"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        public CategoryFilter(ICategory category)
        {
            // Name and ID are read on every DisplayName and UniqueName call. The parameterless
            // constructor leaves Category null.
            if (category == null)
            {
                throw new System.ArgumentNullException("category");
            }

            Category = category;
        }

        /// <summary>
        /// Gets the category.
        /// </summary>
        /// <value>The category.</value>
        public virtual ICategory Category
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        public virtual string DisplayName
        {
            get { return Category.Name; }
        }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        public string UniqueName
        {
            // For example, category "News" with ID 7 gives "News__c7". This mirrors the ClubFilter
            // format with "c" in place of "w".
            get { return Category.Name + "__c" + Category.ID.ToString(); }
        }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        public IFilter Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Parsing uses only the segment after the last "__" and reloads the category by ID, so the
        /// name part is never compared. A null uniqueName throws.
        /// </summary>
        public static bool TryParse(string uniqueName, out IFilter filter)
        {
            var uniqueNameSplit = uniqueName.Split(new[] { "__" }, System.StringSplitOptions.None);
            var categoryId = uniqueNameSplit.Last();
            // This strips every "c" from the segment, not only the prefix. A ClubFilter name such
            // as "X__w5" fails here because "w5" does not parse as an int.
            categoryId = categoryId.Replace("c", string.Empty);

            int categoryIdAsInt;

            ICategory category = null;
            if (int.TryParse(categoryId, out categoryIdAsInt))
            {
                category = CategoryHandler.Instance.GetCategory(categoryIdAsInt);
            }

            if (category != null)
            {
                filter = new CategoryFilter(category);
                return true;
            }

            filter = null;
            return false;
        }
    }
}
