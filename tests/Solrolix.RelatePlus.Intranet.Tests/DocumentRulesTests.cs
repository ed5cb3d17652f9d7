/*
 * Works through DocumentFilteringManager, DocumentManager and the page folders of club pages.
 * AddClubPage saves a club page of the given type under the start page, tied to the club, and
 * gives it back as loaded through DataFactory, so the checks run on the stored page. The first
 * test links documents pages to two clubs and checks which folders a member gets. The second
 * checks the folder and its rights that an editorial root page gets, and that a documents page
 * gets no folder.
 */
using System.Linq;
using EPiServer;
using EPiServer.Community.Club;
using EPiServer.Core;
using EPiServer.Security;
using EPiServer.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Documents;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The folder rules the documents jobs rest on: which folders a list shows (D1, C12) and the
    /// rights a club's editorial root page folder gets when the page is created (MO4).
    /// </summary>
    public class DocumentRulesTests
    {
        public DocumentRulesTests()
        {
            TestHost.InitializeSite();
        }

        private static T AddClubPage<T>(Club club) where T : ClubPageTreeContentPageTypeBase
        {
            var page = TestHost.NewPage<T>(PageReference.StartPage);
            // The page is named after the club and tied to it before the save.
            page.PageName = club.Header;
            page.AssociatedClub = club;
            return (T)DataFactory.Instance.GetPage(TestHost.Save(page));
        }

        [Fact]
        public void TheListShowsTheGlobalFolderAndTheFoldersOfTheUsersClubs()
        {
            var member = TestHost.AddUser("reader");
            var mine = ClubHandler.Instance.AddClub(new Club("Writers", "Texts", null));
            var other = ClubHandler.Instance.AddClub(new Club("Painters", "Pictures", null));
            var bare = ClubHandler.Instance.AddClub(new Club("Walkers", "No documents page", null));
            ClubHandler.Instance.AddMembership(new Membership(member, mine));
            ClubHandler.Instance.AddMembership(new Membership(member, bare));
            // SetDocumentsPage gives back the club, which replaces the local copy. bare gets no
            // documents page.
            mine = ClubContextManager.Instance.SetDocumentsPage(mine, AddClubPage<ClubPageTreeDocumentsPageType>(mine));
            other = ClubContextManager.Instance.SetDocumentsPage(other, AddClubPage<ClubPageTreeDocumentsPageType>(other));
            var manager = new DocumentFilteringManager();

            // With a null filter, the member gets the global "/Documents/" folder first and then
            // the folder of mine. other is left out because the member doesn't belong to it.
            var all = manager.GetDirectoriesForFilter(null, member).ToList();

            Assert.Equal(new[] { "/Documents/", DocumentManager.Instance.GetClubDocumentsRoot(mine).VirtualPath }, all.Select(d => d.VirtualPath).ToArray());
            // The club's folder lies under the root of the page folders.
            Assert.StartsWith(VirtualPathHandler.PageDirectoryRootVirtualPath, all[1].VirtualPath);
            // Filtering by other gives exactly one folder even though the member is not in that
            // club.
            Assert.Single(manager.GetDirectoriesForFilter(new ClubFilter(other), member));
            // bare has no documents page, so it has no folder and no documents root.
            Assert.Empty(manager.GetDirectoriesForFilter(new ClubFilter(bare), member));
            Assert.Null(DocumentManager.Instance.GetClubDocumentsRoot(bare));
        }

        [Fact]
        public void ACreatedClubEditorialRootGetsAFolderWhereClubMembersHaveFullAccess()
        {
            var club = ClubHandler.Instance.AddClub(new Club("Editors", "News", null));

            var editorial = AddClubPage<ClubPageTreeEditorialRootPageType>(club);
            var documents = AddClubPage<ClubPageTreeDocumentsPageType>(club);

            // The editorial root page has its folder once it is loaded back, and the folder's ACL
            // gives the club's members group FullAccess.
            var acl = editorial.GetPageDirectory(false).ACL;
            Assert.Equal(AccessLevel.FullAccess, acl.Single(e => e.Key == SecurityManager.Instance.GetClubMembersGroup(club, false).Name).Value.Access);
            // A documents page gets no folder of its own.
            Assert.Null(documents.GetPageDirectory(false));
        }
    }
}
