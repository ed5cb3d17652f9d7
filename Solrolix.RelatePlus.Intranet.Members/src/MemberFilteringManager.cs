/*
 * Builds the list of member filters for a user and turns a chosen filter into one page of users.
 * GetFilters returns a flat list: an organization-unit section followed by its filters, a title
 * section followed by its filters (each group sorted by display name), and then the user's club
 * filters. GetFilteredItems pages the approved members directly for a club filter. Any other
 * filter goes through GetQuery, which keeps only active users, adds category criteria for a
 * category filter and sorts by alias, and the query is then run under the default security
 * context.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;
using EPiServer.Community;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Members;

namespace Solrolix.RelatePlus.Intranet.Members
{
    public class MemberFilteringManager : QueryableEntityFilteringManagerBase<UserQuery>
    {
        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            var memberFilters = new List<IFilter>();

            var memberOrganizationUnitCategories = CategoryUtility.GetMemberOrganizationUnitCategories();
            var memberOrganizationUnitFilters = GetCategoryFilters(memberOrganizationUnitCategories);

            // The section goes into the list before its filters, so in the flat list a section
            // always comes before the filters it heads.
            var memberOrganizationUnitsSection = new FilterSection(Translations.MemberOrganizationUnits, "units", false);
            memberFilters.Add(memberOrganizationUnitsSection);
            // Parents are set on a materialized copy, while the filters added below are sorted by
            // display name.
            SetParent(memberOrganizationUnitsSection, memberOrganizationUnitFilters.ToList());
            memberFilters.AddRange(memberOrganizationUnitFilters.OrderBy(f => f.DisplayName));


            var memberTitleCategories = CategoryUtility.GetMemberTitleCategories();
            var memberTitleFilters = GetCategoryFilters(memberTitleCategories);

            var memberTitlesSection = new FilterSection(Translations.MemberTitles, "titles", false);
            memberFilters.Add(memberTitlesSection);
            SetParent(memberTitlesSection, memberTitleFilters.ToList());
            memberFilters.AddRange(memberTitleFilters.OrderBy(f => f.DisplayName));


            // Club filters come last, and unlike the category filters they depend on the given
            // user.
            memberFilters.AddRange(GetClubFilters(user));

            return memberFilters;
        }

        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            // Club filters skip the UserQuery path: only memberships with MembershipApproval.Yes
            // are paged, and totalItems comes from the club handler.
            if (filter is ClubFilter)
            {
                var club = ((ClubFilter)filter).Club;
                var members = ClubHandler.Instance.GetMembers(club, MembershipApproval.Yes, page, pageSize, out totalItems, null);
                // Each membership is mapped to its user, so both branches return users.
                return members.Select(m => m.User).ToList();
            }

            var query = GetQuery(filter, user);
            return CommunitySystem.CurrentContext.DefaultSecurity.GetQueryResult(query, page, pageSize, out totalItems);
        }

        public override UserQuery GetQuery(IFilter filter, IUser user)
        {
            // Every query starts limited to active users, whatever the filter is.
            var query = new UserQuery
            {
                Status = new EntityStatusCriterion { Value = EntityStatus.Active }
            };

            // Other filter types add no criterion, so they list all active users.
            if (filter is CategoryFilter)
            {
                query = AddCategoryCriteria(query, ((CategoryFilter)filter).Category);
            }

            // Alias is set on the query returned by AddCategoryCriteria, which may be a different
            // instance. The empty StringCriterion serves only as the ascending sort key.
            query.Alias = new StringCriterion();
            query.OrderBy.Add(new CriterionSortOrder(query.Alias, SortingDirection.Ascending));

            return query;
        }

        public MemberGlobalization Translations
        {
            // The globalization section is fetched again on each access and is not cached here.
            get { return GlobalizationBuilderFactory.GetGlobalizationSectionInstance<MemberGlobalization>(); }
        }
    }
}
