/*
 * Builds image filters and the queries behind them, limited to published images, newest first.
 * GetFilters offers a filter for each selectable category and for each club with the images
 * capability. GetQuery turns a chosen filter into a gallery-restricted ImageQuery. A club filter
 * reads only that club's gallery. Any other filter reads the global gallery plus the galleries of
 * every club returned for the user, optionally narrowed by category. GetFilteredItems runs the
 * query for one page through the cached query handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.ImageGallery.Queries;

namespace Solrolix.RelatePlus.Intranet.Images
{
    using Solrolix.RelatePlus.Intranet.Utilities.Community;
    using EPiServer.Common.Categories;
    using EPiServer.Common;

    public class ImageFilteringManager : QueryableEntityFilteringManagerBase<ImageQuery>
    {
        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            var filters = new List<IFilter>();

            var selectableCategories = CategoryUtility.GetSelectableImageCategories();
            // Category filters come first in the returned list, followed by club filters.
            filters.AddRange(GetCategoryFilters(selectableCategories));
            filters.AddRange(GetClubFilters(user, ClubCapability.Images));

            return filters;
        }

        public override System.Collections.ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            var query = GetQuery(filter, user);
            // The result is cached for DefaultCacheTime, and totalItems receives the unpaged count
            // from the handler.
            return QueryHandler.Instance.GetQueryResult<Image, ImageCollection>(query, DefaultCacheTime, page, pageSize, out totalItems);
        }

        public override ImageQuery GetQuery(IFilter filter, IUser user)
        {
            var query = new ImageQuery();
            query.Status = new EntityStatusCriterion { Value = EntityStatus.Published };

            // A club filter skips the global gallery, the user's other clubs and any category
            // criterion.
            if (filter is ClubFilter)
            {
                var club = ((ClubFilter)filter).Club;
                AddImageGalleriesCriteria(query, club.ImageGallery);
            }
            else
            {
                // Both calls add to one include list. For example, a global gallery with ID 5 and
                // clubs with galleries 7 and 9 give a query for galleries {5, 7, 9}.
                query = AddImageGalleriesCriteria(query, Settings.GlobalImageGallery);
                query = AddImageGalleriesCriteria(query, GetClubGalleriesForUser(user).ToArray());

                if (filter is CategoryFilter)
                {
                    query = AddCategoryCriteria(query, ((CategoryFilter)filter).Category);
                }
            }

            // An empty date criterion puts no limit on dates; it exists so that results can be
            // sorted by creation time.
            query.Created = new DateTimeCriterion();
            query.OrderBy.Add(new CriterionSortOrder(query.Created, EPiServer.Common.Sorting.SortingDirection.Descending));

            return query;
        }

        private IEnumerable<ImageGallery> GetClubGalleriesForUser(IUser user)
        {
            int totalClubs;
            // Asking for page 1 with a page size of Int32.MaxValue fetches every club in one call.
            var clubs = ClubHandler.Instance.GetMyClubs(
                user,
                ClubHideStatus.Manual | ClubHideStatus.System,
                EntityStatus.Published,
                null,
                1,
                Int32.MaxValue,
                out totalClubs);

            return clubs.Select(club => club.ImageGallery);
        }

        private ImageQuery AddImageGalleriesCriteria(ImageQuery query, params ImageGallery[] galleries)
        {
            // The criterion is created only on the first call, so later calls append IDs to the
            // existing list instead of replacing it.
            if (query.ImageGallery == null)
            {
                query.ImageGallery = new ImageGalleryCriterion() { ID = new IntegerCriterion() { Includes = new IntegerInCriterion() } };
            }

            query.ImageGallery.ID.Includes.Values.AddRange(galleries.Select(gallery => gallery.ID));

            return query;
        }

        public ISettings Settings
        {
            get
            {
                // Settings are fetched again on every access, not cached here.
                return SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
            }
        }
    }
}
