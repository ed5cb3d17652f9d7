/*
 * Supplies category filters and paged club lists for the filtering framework. The filters are the
 * children of the club root's category. GetFilteredItems combines the root category with the
 * selected filter's category and fetches every active club for those categories, sorted by title.
 * It then drops hidden clubs the user does not belong to and clubs lacking any requested category,
 * and only then counts and pages the result in memory.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Clubs
{
    public class ClubFilteringManager : FilteringManagerBase
    {
        /// <summary>
        /// Null when built with the parameterless constructor; then no filters are offered and
        /// clubs are not limited to a root category.
        /// </summary>
        private ICategory _rootCategory;
        public ClubFilteringManager()
        {
        }
        public ClubFilteringManager(IClubRoot root)
        {
            _rootCategory = root.RootCategory;
        }

        #region IFilteringManager Members
        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            // Return children of root category as filters
            return _rootCategory != null ? GetCategoryFilters(_rootCategory.Children) : new IFilter[0];
        }

        /// <summary>
        /// page is 1-based: page 2 with pageSize 10 skips the first 10 matches and returns the next
        /// 10.
        /// </summary>
        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            IEnumerable<global::EPiServer.Community.Club.Club> filteredItems = null;
            totalItems = 0;
            // Sort by title
            ClubSortOrder sort = new ClubSortOrder(ClubSortField.Title, SortingDirection.Ascending);
            // Build filter conditions
            CategoryCollection categories = null;
            if (_rootCategory != null)
            {
                CategoryCollection rootCat = new CategoryCollection();
                rootCat.Add(_rootCategory);
                categories = rootCat;
            }

            if (filter is CategoryFilter)
            {
                // Get current category filter
                ICategory category = ((CategoryFilter) filter).Category;
                // Initialize category container
                if (categories == null) categories = new CategoryCollection();
                // Add category filter
                categories.Add(category);
            }
            
            // Get all clubs to enable paging/sorting
            filteredItems = ClubHandler.Instance.GetClubs(EPiServer.Common.EntityStatus.Active,
                                        ClubHideStatus.Both, categories, 1, int.MaxValue, out totalItems, sort);

            // A club passes if it is not hidden or the user is a member, and it carries every
            // listed category; totalItems is recounted because the handler's count includes clubs
            // removed here.
            filteredItems = filteredItems.Where(club => (!club.IsHidden || club.IsMember(user)) && MatchesAllCategories(club, categories));
            totalItems = filteredItems.Count();

            // Page/sort operations
            filteredItems = filteredItems.Skip((page - 1) * pageSize).Take(pageSize);

            // Execute query
            return filteredItems.ToArray();
        }

        #endregion

        #region Not IFilteringManager Members

        /// <summary>
        /// True when categories is null or each of its categories is found among the club's
        /// categories using EntityEqualityComparer.
        /// </summary>
        private bool MatchesAllCategories(global::EPiServer.Community.Club.Club club, CategoryCollection categories)
        {
            return categories == null || !categories.Any(
                category => !club.Categories.Contains(category, new EntityEqualityComparer()));
        }
        
        #endregion
    }
}
