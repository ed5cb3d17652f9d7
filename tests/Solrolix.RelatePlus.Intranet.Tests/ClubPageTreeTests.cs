/*
 * Builds a small page tree with TestHost: a clubs root whose OneClubPage points to a single-club
 * page, which in turn points to an editorial list page and a documents list page. ClubPageUtility
 * is then called to create, rename and remove one club's pages, and each step is checked through
 * ClubContextManager and DataFactory. A second test checks that a club with no pages set up has no
 * root.
 */
using EPiServer;
using EPiServer.Common;
using EPiServer.Community.Club;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>The pages a club gets in the page tree follow its name and go with it (jobs C2-C4).</summary>
    public class ClubPageTreeTests
    {
        public ClubPageTreeTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void AClubsPagesAreCreatedUnderItsListPagesRenamedAndRemovedWithIt()
        {
            // Each page is saved before the property that links to it is set, so every link points
            // to a stored page. The root is saved last, once OneClubPage is set.
            var single = TestHost.NewPage<SingleClubPageType>(PageReference.StartPage);
            single.EditorialListPage = TestHost.Save(TestHost.NewPage<ClubEditorialListPageType>(PageReference.StartPage));
            single.DocumentsListPage = TestHost.Save(TestHost.NewPage<ClubDocumentsPageType>(PageReference.StartPage));
            var root = TestHost.NewPage<ClubsPageType>(PageReference.StartPage);
            root.OneClubPage = TestHost.Save(single);
            var club = ClubHandler.Instance.AddClub(new Club("Chess", "Moves", new UserAuthor(TestHost.AddUser("founder"))));

            ClubPageUtility.SetupClubPageTree(club, (ClubsPageType)DataFactory.Instance.GetPage(TestHost.Save(root)));
            // The club is loaded again so that the page lookups below see what SetupClubPageTree
            // stored for it.
            club = ClubHandler.Instance.GetClub(club.ID);
            var editorial = (PageData)ClubContextManager.Instance.GetEditorialPage(club);
            var documents = (PageData)ClubContextManager.Instance.GetDocumentsPage(club);
            Assert.Equal(single.EditorialListPage.ID, editorial.ParentLink.ID);
            Assert.Equal(single.DocumentsListPage.ID, documents.ParentLink.ID);
            Assert.Equal("Chess", documents.PageName);

            // The header is changed on a clone, saved with UpdateClub, and only then passed to
            // UpdateClubPageTree, which renames both pages from it.
            club = (Club)club.Clone();
            club.Header = "Chess circle";
            ClubHandler.Instance.UpdateClub(club);
            ClubPageUtility.UpdateClubPageTree(club);
            Assert.Equal("Chess circle", DataFactory.Instance.GetPage(editorial.PageLink).PageName);
            Assert.Equal("Chess circle", DataFactory.Instance.GetPage(documents.PageLink).PageName);

            ClubHandler.Instance.RemoveClub(club);
            // The club is removed before its page tree, using the club object held here.
            // Afterwards both pages are gone, so GetPage gives null.
            ClubPageUtility.RemoveClubPageTree(club);
            Assert.Null(DataFactory.Instance.GetPage(editorial.PageLink));
            Assert.Null(DataFactory.Instance.GetPage(documents.PageLink));
        }

        [Fact]
        public void AClubWithoutItsPageHasNoRoot()
        {
            var club = ClubHandler.Instance.AddClub(new Club("Go", "Stones", new UserAuthor(TestHost.AddUser("founder"))));

            // No page was set up for this club, so the root lookup gives null instead of throwing.
            Assert.Null(ClubContextManager.Instance.GetRoot(club));
        }
    }
}
