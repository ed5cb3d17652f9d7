/*
 * Checks three sets of club rules: the category filters the clubs page builds from its root
 * category and which clubs each filter lists for a given user, the rights SecurityManager gives on
 * a new club, and the breadcrumb fallback of a club's single-item pages. AddClub makes each club
 * with a new founder user, a hidden flag and optional categories, and stores it through
 * ClubHandler. The tests then add memberships and query the filtering manager, SecurityManager or
 * the saved pages.
 */
using System.IO;
using System.Linq;
using System.Web;
using EPiServer;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Community.Club;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class ClubRulesTests
    {
        private readonly SecurityManager _security = SecurityManager.Instance;

        public ClubRulesTests()
        {
            TestHost.InitializeSite();
        }

        private static Club AddClub(string header, bool hidden, params ICategory[] categories)
        {
            var club = new Club(header, "About " + header, new UserAuthor(TestHost.AddUser("founder"))) { IsHidden = hidden };
            foreach (var category in categories)
            {
                // The categories are added before AddClub stores the club, so the stored club
                // carries them.
                club.Categories.Add(category);
            }

            return ClubHandler.Instance.AddClub(club);
        }

        [Fact]
        public void ClubFiltersAreTheRootsChildrenAndHiddenClubsShowOnlyToMembers()
        {
            CategoryUtility.AssertCategoryExists("Clubs/Rules/Sports/");
            CategoryUtility.AssertCategoryExists("Clubs/Rules/Music/");
            var root = CategoryHandler.Instance.GetCategory("Clubs/Rules/");
            var sports = CategoryHandler.Instance.GetCategory("Clubs/Rules/Sports/");
            var clubsPage = TestHost.NewPage<ClubsPageType>(EPiServer.Core.PageReference.StartPage);
            // The root category is given to the page as a path string. The filters are its child
            // categories, not the root itself.
            clubsPage["RootCategory"] = "Clubs/Rules/";
            var manager = new ClubFilteringManager(clubsPage);
            var open = AddClub("Rowing", false, root, sports);
            // Both clubs carry the root and Sports. Only the hidden one gets a member below.
            var hidden = AddClub("Secret", true, root, sports);
            AddClub("Choir", false, root, CategoryHandler.Instance.GetCategory("Clubs/Rules/Music/"));
            var member = TestHost.AddUser("member");
            var outsider = TestHost.AddUser("outsider");
            ClubHandler.Instance.AddMembership(new Membership(member, hidden));
            // The Sports filter is taken from the outsider's filter list and then used for both
            // users.
            var filter = manager.GetFilters(outsider).Single(f => f.DisplayName == "Sports");
            int total;

            // The outsider gets page 1 of size 10 and sees only the open club. total is
            // overwritten by the member's call, which asks for page 1 of size 1: two clubs match
            // for the member (the open one and the hidden one he belongs to), so one item comes
            // back while total reports 2.
            var forOutsider = manager.GetFilteredItems(filter, outsider, 1, 10, out total).Cast<Club>().ToList();
            var forMember = manager.GetFilteredItems(filter, member, 1, 1, out total).Cast<Club>().ToList();

            // Music still gives a filter although only Choir has it, and Sports is listed once
            // although two clubs carry it.
            Assert.Equal(new[] { "Music", "Sports" }, manager.GetFilters(outsider).Select(f => f.DisplayName).OrderBy(n => n).ToArray());
            Assert.Equal(new[] { open.ID }, forOutsider.Select(c => c.ID).ToArray());
            Assert.Equal(2, total);
            Assert.Single(forMember);
        }

        [Fact]
        public void ANewClubIsSecuredForItsAuthorAdminsModeratorsAndMembers()
        {
            // Passing a group to AddUser puts the new user into that group.
            var admin = TestHost.AddUser("admin", _security.GetCommunityAdminGroup());
            var moderator = TestHost.AddUser("moderator", _security.GetCommunityModeratorsGroup());
            var member = TestHost.AddUser("clubmember");
            var outsider = TestHost.AddUser("outsider");
            var hidden = AddClub("Board", true);
            var open = AddClub("Open", false);
            // The author is the founder user that AddClub created for this club.
            var author = ((UserAuthor)hidden.Author).User;

            var membership = ClubHandler.Instance.AddMembership(new Membership(member, hidden));

            // Being in the admin or moderator group lets a user edit or remove even a hidden club.
            // Membership lets a user view the club and add calendar events but not edit it. The
            // author may edit but not add members, which the admin may do. An outsider may view an
            // open club but not add events to it.
            Assert.True(_security.CanEditClub(author, hidden));
            Assert.True(_security.CanRemoveClub(admin, hidden));
            Assert.True(_security.CanEditClub(moderator, hidden));
            Assert.False(_security.CanEditClub(member, hidden));
            Assert.True(_security.CanViewClub(member, hidden));
            Assert.True(_security.CanAddEvent(member, hidden.Calendar));
            Assert.False(_security.CanViewClub(outsider, hidden));
            Assert.True(_security.CanViewClub(outsider, open));
            Assert.False(_security.CanAddEvent(outsider, open.Calendar));
            Assert.True(_security.CanAddMembers(admin, hidden));
            Assert.False(_security.CanAddMembers(author, hidden));

            ClubHandler.Instance.RemoveMembership(membership);

            // With the membership removed, the member loses the view right on the hidden club, so
            // that right follows the current membership.
            Assert.False(_security.CanViewClub(member, hidden));
        }

        [Fact]
        public void AClubsSingleItemPagesFallBackToTheClubsBreadcrumbWhenNoItemIsSelected()
        {
            var club = AddClub("Crumbs", false);
            // One page of each of the three single-item page types, all under the start page.
            var pages = new PageData[] { TestHost.NewPage<ClubSingleEventPageType>(PageReference.StartPage),
                TestHost.NewPage<ClubSingleForumTopicPageType>(PageReference.StartPage), TestHost.NewPage<ClubSingleImagePageType>(PageReference.StartPage) };
            // HttpContext.Current is static; it gets a request that names only the club in its
            // query, with no item selected. The finally clears it so that later tests don't see
            // this request.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/?club=" + club.ID, "club=" + club.ID), new HttpResponse(TextWriter.Null));
            try
            {
                // Each page is saved and loaded back through DataFactory so that it comes back as
                // its page class, which the cast treats as a ClubPageBase.
                foreach (var page in pages.Select(p => (ClubPageBase)DataFactory.Instance.GetPage(TestHost.Save(p))))
                {
                    // With no item in the request, the name is null and the URL points to the
                    // club, ending for example with "club=5".
                    Assert.Null(page.GetDynamicBreadcrumbName());
                    Assert.EndsWith("club=" + club.ID, page.GetDynamicBreadcrumbUrl());
                }
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
