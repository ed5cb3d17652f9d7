using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// Base implementation of IFilteringManager with helpers for building category and club filters.
    /// </summary>
    public abstract class FilteringManagerBase : IFilteringManager
    {
        /// <summary>
        /// Gets the filters that are available.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public abstract IEnumerable<IFilter> GetFilters(IUser user);

        /// <summary>
        /// Gets the filtered items.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="user">The user.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalItems">The total items.</param>
        /// <returns></returns>
        public abstract ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems);

        /// <summary>
        /// Gets category filters based on a root category.
        /// </summary>
        /// <param name="rootCategory">The root category.</param>
        /// <returns></returns>
        protected IEnumerable<IFilter> GetCategoryFilters(ICategory rootCategory)
        {
            // Only the categories returned directly under rootCategory become filters; each one
            // becomes a CategoryFilter in the order the handler returns them.
            var categories = CategoryHandler.Instance.GetCategories(rootCategory);
            return GetCategoryFilters(categories);
        }

        /// <summary>
        /// Gets category filters based on the specified categories.
        /// </summary>
        /// <param name="categories">The categories.</param>
        /// <returns></returns>
        protected IEnumerable<IFilter> GetCategoryFilters(IEnumerable<ICategory> categories)
        {
            // One CategoryFilter per category with no parent set. An empty sequence yields an
            // empty list, and a null category makes the CategoryFilter constructor throw.
            var filters = new List<IFilter>();
            foreach (var category in categories)
            {
                filters.Add(new CategoryFilter(category));
            }

            return filters;
        }

        /// <summary>
        /// Gets club filter grouped by club type.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        protected IEnumerable<IFilter> GetClubFilters(IUser user)
        {
            // A null capability means clubs are not narrowed by capability at all.
            return GetClubFilters(user, null);
        }

        /// <summary>
        /// Gets club filter grouped by club type.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="requiredCapability">If specified, only clubs which the user has the specified capability are included.</param>
        /// <returns></returns>
        protected IEnumerable<IFilter> GetClubFilters(IUser user, ClubCapability? requiredCapability)
        {
            var filters = new List<IFilter>();

            // Note, a bit of a special case in the context of this framework
            // the filter does not represent a typed object but instead different types of objects in common, that is clubs
            // this makes it so that this filter can't return all items of a certain club type which would be expected if it was a typed filter.
            int totalItems;
            var sortOrder = new ClubSortOrder(ClubSortField.Header, SortingDirection.Ascending);
            // Page 1 with int.MaxValue as the page size fetches every approved club of the user in
            // one call. The total count is ignored.
            IEnumerable<Club> allClubs = ClubHandler.Instance.GetMyClubs(user, ClubHideStatus.All, EntityStatus.Approved, null, 1, int.MaxValue, out totalItems, sortOrder);
            if (requiredCapability.HasValue)
            {
                // This is deferred, so the capability check runs when the groups are built below,
                // once per club, alongside the context lookup for grouping.
                allClubs = allClubs.Where(c => ClubContextManager.Instance.GetClubContext(c).HasCapability(requiredCapability.Value));
            }

            // Get groups
            var clubGroups =
                from club in allClubs
                group club by ClubContextManager.Instance.GetClubContext(club).ClubTypePluralName into clubGroup
                orderby clubGroup.Key
                select clubGroup;

            // The output is flat: each section is immediately followed by its own clubs, and
            // sections come in ascending plural type name order.
            foreach (var clubGroup in clubGroups)
            {
                var clubType = clubGroup.Key;
                // The section's UniqueName is the bare plural type name, for example "Projects",
                // while the display name gets the prefix, for example "My Projects".
                var friendlyClubType = "My " + clubType;

                var wrapper = new FilterSection(friendlyClubType, clubType, false);
                // ToList materialises the filters so the same instances receive the Parent and are
                // added to the result. A lazy sequence would create new, parentless filters when
                // enumerated again.
                var groupClubs = clubGroup.Select(c => new ClubFilter(c)).OrderBy(c => c.DisplayName).ToList<IFilter>();
                // This must run before AddRange so that the filters added already point at their
                // section.
                SetParent(wrapper, groupClubs);
                filters.Add(wrapper);
                filters.AddRange(groupClubs);
            }

            return filters;
        }

        /// <summary>
        /// Sets the parent of the specified filters.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="filters">The filters.</param>
        protected void SetParent(IFilter parent, IEnumerable<IFilter> filters)
        {
            // This overwrites any parent the filters already had.
            foreach (var filter in filters)
            {
                filter.Parent = parent;
            }
        }
    }
}
