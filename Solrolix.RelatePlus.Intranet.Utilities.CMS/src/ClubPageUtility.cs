using System;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Community.Club;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.DataAccess;
using EPiServer.PlugIn;
using EPiServer.Security;
using EPiServer.Web.PropertyControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS
{
    /// <summary>
    /// Provides logic for creating and synchronising the club page tree and club pages.
    /// </summary>
    public static class ClubPageUtility 
    {
        /// <summary>
        /// Setups the club page tree.
        /// </summary>
        /// <param name="club">The club.</param>
        /// <param name="clubRootPage">The club root page.</param>
        /// <exception cref="System.Exception">Invalid club root - missing or invalid 'One club page' property value</exception>
        public static void SetupClubPageTree(Club club, ClubsPageType clubRootPage)
        {
            SingleClubPageType singleClubRoot = null;

            // An empty OneClubPage, or one that is not a SingleClubPageType, leads to the
            // exception below.
            var singlePageRef = clubRootPage.OneClubPage;
            if (!EPiServer.Core.PageReference.IsNullOrEmpty(singlePageRef))
            {
                singleClubRoot = DataFactory.Instance.GetPage(singlePageRef) as SingleClubPageType;
            }

            if (singleClubRoot == null)
            {
                throw new Exception("Invalid club root - missing or invalid 'One club page' property value");
            }

            // SetPage must run first because AddClubEditorialRoot and AddClubDocumentsPage find
            // the club's page through GetPage(club). The returned club replaces the argument.
            club = ClubContextManager.Instance.SetPage(club, singleClubRoot);

            // Create the club editorial root tree
            AddClubEditorialRoot(club);

            // SetEditorialPage stored a newer copy of the club; the documents page is added to that
            // one, so the editorial page's attribute is kept.
            club = ClubHandler.Instance.GetClub(club.ID);

            // Create the club documents page
            AddClubDocumentsPage(club);
        }
        
        /// <summary>
        /// Updates the club page tree.
        /// </summary>
        /// <param name="club">The club.</param>
        public static void UpdateClubPageTree(Club club)
        {
            // Pages that are missing or of another type are skipped without error.
            var editorialRootPage = ClubContextManager.Instance.GetEditorialPage(club) as ClubPageTreeEditorialRootPageType;
            if (editorialRootPage != null)
            {
                // Update its name when the club name changes
                editorialRootPage = editorialRootPage.CreateWritableClone() as ClubPageTreeEditorialRootPageType;
                editorialRootPage.PageName = club.Header;

                // AccessLevel.NoAccess makes the save skip the current user's access check.
                DataFactory.Instance.Save(editorialRootPage, SaveAction.Publish, AccessLevel.NoAccess);
            }

            var documentsPage = ClubContextManager.Instance.GetDocumentsPage(club) as ClubPageTreeDocumentsPageType;
            if (documentsPage != null)
            {
                // Update its name when the club name changes
                documentsPage = documentsPage.CreateWritableClone() as ClubPageTreeDocumentsPageType;
                documentsPage.PageName = club.Header;

                DataFactory.Instance.Save(documentsPage, SaveAction.Publish, AccessLevel.NoAccess);
            }
        }

        /// <summary>
        /// Removes the club page tree.
        /// </summary>
        /// <param name="club">The club.</param>
        public static void RemoveClubPageTree(Club club)
        {
            // Only pages registered for the club and of the expected type are deleted. Others are
            // left alone.
            var editorialRootPage = ClubContextManager.Instance.GetEditorialPage(club) as ClubPageTreeEditorialRootPageType;
            if (editorialRootPage != null)
            {
                DataFactory.Instance.Delete(editorialRootPage.PageLink, true, AccessLevel.NoAccess);
            }

            var documentsPage = ClubContextManager.Instance.GetDocumentsPage(club) as ClubPageTreeDocumentsPageType;
            if (documentsPage != null)
            {
                DataFactory.Instance.Delete(documentsPage.PageLink, true, AccessLevel.NoAccess);
            }
        }

        /// <summary>
        /// Adds the club editorial root page.
        /// </summary>
        /// <param name="club">The club.</param>
        public static ClubPageTreeEditorialRootPageType AddClubEditorialRoot(Club club)
        {
            // Returns null when the club has no single club page or no editorial list page is set.
            // SetupClubPageTree ignores this result.
            var singleClubPage = ClubContextManager.Instance.GetPage(club) as SingleClubPageType;

            if (singleClubPage == null || EPiServer.Core.PageReference.IsNullOrEmpty(singleClubPage.EditorialListPage))
            {
                return null;
            }

            // The new page is created under the editorial list page and then registered, so later
            // rename and remove calls can find it through GetEditorialPage.
            var editorialRootPage = AddClubSubPage<ClubPageTreeEditorialRootPageType>(club, singleClubPage.EditorialListPage);
            ClubContextManager.Instance.SetEditorialPage(club, editorialRootPage);

            return editorialRootPage;
        }

        /// <summary>
        /// Adds the club documents page.
        /// </summary>
        /// <param name="club">The club.</param>
        public static ClubPageTreeDocumentsPageType AddClubDocumentsPage(Club club)
        {
            var singleClubPage = ClubContextManager.Instance.GetPage(club) as SingleClubPageType;

            if (singleClubPage == null || EPiServer.Core.PageReference.IsNullOrEmpty(singleClubPage.DocumentsListPage))
            {
                return null;
            }

            // The page is registered so UpdateClubPageTree and RemoveClubPageTree can find it
            // later through GetDocumentsPage.
            var documentsPage = AddClubSubPage<ClubPageTreeDocumentsPageType>(club, singleClubPage.DocumentsListPage);
            ClubContextManager.Instance.SetDocumentsPage(club, documentsPage);

            return documentsPage;
        }

        // Adds a page to the club's page treee.
        private static TPage AddClubSubPage<TPage>(Club club, EPiServer.Core.PageReference root) where TPage : ClubPageTreeContentPageTypeBase
        {
            if (EPiServer.Core.PageReference.IsNullOrEmpty(root))
            {
                return null;
            }

            // The page type of TPage must be registered with PageTypeBuilder, or .Value throws.
            var clubPage = DataFactory.Instance.GetDefaultPageData(root, PageTypeResolver.Instance.GetPageTypeID(typeof(TPage)).Value) as TPage;

            clubPage.PageName = club.Header.ToFormattedToolTip();
            clubPage.AssociatedClub = club;

            // The page is read back after publishing so the caller gets the stored version with
            // its assigned PageLink.
            var clubPageRef = DataFactory.Instance.Save(clubPage, SaveAction.Publish, AccessLevel.NoAccess);
            clubPage = (TPage)DataFactory.Instance.GetPage(clubPageRef);
            
            return clubPage;
        }
    }
}
