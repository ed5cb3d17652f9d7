/*
 * Builds and runs paged, cached forum topic queries for whatever filter a user picks. GetFilters
 * offers one category filter per selectable forum category plus club filters for clubs with forum
 * capability. GetQuery turns the chosen filter into a TopicQuery limited to published topics and
 * sorted newest first, and GetFilteredItems runs that query through QueryHandler using
 * DefaultCacheTime. Any filter that is neither a category nor a club filter gets the global forum
 * room plus the forum rooms of every club the user belongs to.
 */
#region

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using EPiServer.Community.Forum.Queries;

#endregion

namespace Solrolix.RelatePlus.Intranet.Forum
{
    public class ForumFilteringManager : QueryableEntityFilteringManagerBase<TopicQuery>
    {
        #region IFilteringManager Members

        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            List<IFilter> filters = new List<IFilter>();
            IEnumerable<ICategory> categories = CategoryUtility.GetSelectableForumCategories();
            filters.AddRange(GetCategoryFilters(categories));
            filters.AddRange(GetClubFilters(user, ClubCapability.Forum));
            return filters;
        }

        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize,
                                                     out int totalItems)
        {
            var query = GetQuery(filter, user);
            return QueryHandler.Instance.GetQueryResult<Topic, MessageCollection>(query, DefaultCacheTime, page, pageSize,
                                                                                  out totalItems);
        }

        public override TopicQuery GetQuery(IFilter filter, IUser user)
        {
            // Every query starts restricted to published topics, and the filter-specific criteria
            // below are layered on top of it.
            var query = new TopicQuery {Status = new EntityStatusCriterion {Value = EntityStatus.Published}};

            if (filter is CategoryFilter)
            {
                ICategory category = ((CategoryFilter) filter).Category;
                query = AddCategoryCriteria(query, category);
            }
            else if (filter is ClubFilter)
            {
                EPiServer.Community.Club.Club club = ((ClubFilter) filter).Club;
                // A club filter narrows topics to that one club's forum room by exact ID, so no
                // room include list is built.
                query.Room = new RoomCriterion {ID = new IntegerCriterion {Value = club.ForumRoom.ID}};
            }
            else
            {
                // Room is still null here, so this first call creates the include list and the
                // next call appends to it; for example, global room 5 with club rooms 12 and 17
                // yields IDs {5, 12, 17}.
                query = AddForumCriteria(query, Settings.GlobalForumRoom);
                query = AddForumCriteria(query, GetClubForumRoomsForUser(user).ToArray());
            }

            // This date criterion sets no bounds; it exists so the sort order below has a
            // criterion to sort by, which puts the newest topics first.
            query.Created = new DateTimeCriterion();
            query.OrderBy.Add(new CriterionSortOrder(query.Created, SortingDirection.Descending));

            return query;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The room ID include criterion is only created when the query has none yet, so repeated
        /// calls add to the same list instead of replacing it; an empty rooms array adds nothing.
        /// </summary>
        private TopicQuery AddForumCriteria(TopicQuery query, params RoomBase[] rooms)
        {
            if (query.Room == null)
            {
                query.Room = new RoomCriterion {ID = new IntegerCriterion {Includes = new IntegerInCriterion()}};
            }
            query.Room.ID.Includes.Values.AddRange(rooms.Select(r => r.ID));
            return query;
        }

        private IEnumerable<RoomBase> GetClubForumRoomsForUser(IUser user)
        {
            int totalClubs;
            // Page 1 with a page size of int.MaxValue returns all of the user's published clubs,
            // archived or visible, in a single call.
            ClubCollection clubs = ClubHandler.Instance.GetMyClubs(user, ClubHideStatus.Archived | ClubHideStatus.Visible,
                                                                   EntityStatus.Published, null, 1, int.MaxValue,
                                                                   out totalClubs);

            // The sequence is lazy and is only evaluated when GetQuery calls ToArray on it.
            return clubs.Select(club => club.ForumRoom);
        }

        #region Propertys
        private ISettings Settings
        {
            // The settings are fetched from the provider again on every access, with false passed
            // to GetSettings.
            get { return SettingsProviderFactory.GetSettingsProvider().GetSettings(false); }
        }

        #endregion
        #endregion
    }
}
