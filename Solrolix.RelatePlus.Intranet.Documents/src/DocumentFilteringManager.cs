/*
 * Supplies the document filters and the paged document lists behind them. GetFilters offers
 * category filters, then club filters for clubs with document capability. GetFilteredItems answers
 * a category filter from category-tagged file entities through DocumentManager. Any other filter
 * is answered from the files of the directories GetDirectoriesForFilter picks: the club's root for
 * a club filter, or else the global root plus every club root the user belongs to. Results are
 * counted, sorted by display name and cut to one page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;

namespace Solrolix.RelatePlus.Intranet.Documents
{
    public class DocumentFilteringManager : FilteringManagerBase
    {
        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            List<IFilter> filters = new List<IFilter>();
            IEnumerable<ICategory> categories = CategoryUtility.GetSelectableDocumentCategories();

            // Category filters come before club filters in the returned list.
            filters.AddRange(GetCategoryFilters(categories));
            filters.AddRange(GetClubFilters(user, ClubCapability.Documents));
            return filters;
        }

        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            List<VersioningFile> items = new List<VersioningFile>();
            if (filter is CategoryFilter)
            {
                // If it's a category filter, return all document files associated with the category
                ICategory category = ((CategoryFilter)filter).Category;
                items = DocumentManager.Instance.GetCategorizedFileItems(category).ToList();                
            }
            else
            {
                // In all other cases, the documents will be contained within one or more VersioningDirectory instances
                IEnumerable<VersioningDirectory> directories = GetDirectoriesForFilter(filter, user);
                foreach (VersioningDirectory directory in directories)
                {
                    // Only the direct entries of each directory that are VersioningFile instances
                    // are taken; anything else in Files is dropped by OfType.
                    items.AddRange(directory.Files.OfType<VersioningFile>());
                }
            }

            // The total is taken before paging so callers can work out the page count from the
            // full match set.
            totalItems = items.Count;

            items = items.OrderBy(file => DocumentManager.Instance.GetDisplayName(file)).ToList();
            // Pages are 1-based: page 3 with pageSize 10 skips 20 items and takes up to 10, and a
            // page past the end gives an empty list.
            items = items.Skip((page - 1) * pageSize).Take(pageSize).ToList();

            return items;
        }

        public IEnumerable<VersioningDirectory> GetDirectoriesForFilter(IFilter filter, IUser user)
        {
            List<VersioningDirectory> directories = new List<VersioningDirectory>();
            if (filter is ClubFilter)
            {
                // A single club was specified by the filter - fetch the club's associated directory
                Club club = ((ClubFilter)filter).Club;

                VersioningDirectory clubDirectory = DocumentManager.Instance.GetClubDocumentsRoot(club);
                // A club without a documents page, or whose page directory is not a
                // VersioningDirectory, contributes nothing and leaves the list empty.
                if (clubDirectory != null)
                {
                    directories.Add(clubDirectory);
                }
            }
            else
            {
                // In any other case we'll need to include all global document directories and with the
                // club directories that the specified user has membership rights to
                directories.Add(DocumentManager.Instance.GetGlobalDocumentsRoot());
                // GetGlobalDocumentsRoot throws when the configured global directory does not
                // exist, so an unfiltered listing fails instead of leaving out global files.
                directories.AddRange(GetClubDirectoriesForUser(user));
            }

            return directories;
        }

        private IEnumerable<VersioningDirectory> GetClubDirectoriesForUser(IUser user)
        {
            List<VersioningDirectory> directories = new List<VersioningDirectory>();
            int totalItems;
            // Page 1 with Int32.MaxValue as page size fetches all of the user's unhidden, active
            // clubs in one call; the returned total is not used.
            var clubs = ClubHandler.Instance.GetMyClubs(user, ClubHideStatus.Unhidden, EPiServer.Common.EntityStatus.Active, null, 1, Int32.MaxValue, out totalItems);
            foreach (Club club in clubs)
            {
                VersioningDirectory clubDirectory = DocumentManager.Instance.GetClubDocumentsRoot(club);
                if (clubDirectory != null)
                {
                    directories.Add(clubDirectory);
                }
            }

            return directories;
        }
    }
}
