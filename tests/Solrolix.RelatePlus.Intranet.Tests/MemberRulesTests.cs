/*
 * Tests member rules against the community handlers. One test covers storing titles and
 * organization units on a user and filtering members by them. The other covers paging the members
 * of a club through the filtering manager. Titles and units are both categories, kept under the
 * Titles/ and Units/ roots, so the first test checks that setting one kind does not disturb the
 * other.
 */
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class MemberRulesTests
    {
        public MemberRulesTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void TitlesAndUnitsAreSwappedApartAndFilterTheMembers()
        {
            CategoryUtility.AssertCategoryExists("Titles/Engineer/");
            CategoryUtility.AssertCategoryExists("Titles/Manager/");
            CategoryUtility.AssertCategoryExists("Units/Sales/");
            var engineer = CategoryHandler.Instance.GetCategory("Titles/Engineer/");
            var manager = CategoryHandler.Instance.GetCategory("Titles/Manager/");
            var sales = CategoryHandler.Instance.GetCategory("Units/Sales/");
            var security = CommunitySystem.CurrentContext.DefaultSecurity;
            // The changes are made on a clone and written back with UpdateUser. The user is then
            // read again by ID, so the checks see only what was stored.
            var user = (IUser)TestHost.AddUser("titled").Clone();
            user.SetMemberOrganizationUnits(new[] { sales });
            user.SetTitles(new[] { engineer });
            // The second call replaces the first: only Manager remains as a title (checked below),
            // and the Sales unit is kept.
            user.SetTitles(new[] { manager });
            security.UpdateUser(user);
            var filtering = new MemberFilteringManager();
            int total;

            var stored = security.GetUser(user.ID);
            var managers = filtering.GetFilteredItems(new CategoryFilter(manager), stored, 1, 100, out total).Cast<IUser>();
            var engineers = filtering.GetFilteredItems(new CategoryFilter(engineer), stored, 1, 100, out total).Cast<IUser>();
            // The assertions need the "units" filter first and the "titles" filter after the Sales
            // entry.
            var filters = filtering.GetFilters(stored).ToList();

            Assert.Equal(new[] { manager.ID }, stored.GetTitles().Select(c => c.ID).ToArray());
            Assert.Equal(new[] { sales.ID }, stored.GetMemberOrganizationUnits().Select(c => c.ID).ToArray());
            Assert.Contains(managers, u => u.ID == user.ID);
            Assert.DoesNotContain(engineers, u => u.ID == user.ID);
            Assert.Equal("units", filters.First().UniqueName);
            Assert.True(filters.IndexOf(filters.Single(f => f.UniqueName == "titles")) > filters.FindIndex(f => f.DisplayName == "Sales"));
        }

        [Fact]
        public void AClubFilterListsTheClubsMembersPaged()
        {
            var club = ClubHandler.Instance.AddClub(new Club("Quiz", "Questions", null));
            var first = TestHost.AddUser("first");
            ClubHandler.Instance.AddMembership(new Membership(first, club));
            ClubHandler.Instance.AddMembership(new Membership(TestHost.AddUser("second"), club));
            int total;

            // With a page size of 1 and two members, the page holds one user while the out total
            // still counts both.
            var page = new MemberFilteringManager().GetFilteredItems(new ClubFilter(club), first, 1, 1, out total).Cast<IUser>();

            Assert.Single(page);
            Assert.Equal(2, total);
        }
    }
}
