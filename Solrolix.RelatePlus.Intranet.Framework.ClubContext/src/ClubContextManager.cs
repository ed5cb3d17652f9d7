using System;
using EPiServer.Community.Club;

using EPiServer.Community.Calendar;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Forum;
using EPiServer.Community.Blog;
using EPiServer;
using EPiServer.Core;
using EPiServer.Web;
using System.Web.Hosting;
using EPiServer.Web.Hosting;
using EPiServer.Common;

namespace Solrolix.RelatePlus.Intranet.Framework.ClubContext
{
    /// <summary>
    /// Links Community clubs to their CMS pages through page GUIDs stored as club attributes, and
    /// finds the club that owns a piece of community content or a page.
    /// </summary>
    public class ClubContextManager
    {
        #region Instance

        private static ClubContextManager _instance = new ClubContextManager();
        public static ClubContextManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get a club context for a given club root
        /// </summary>
        /// <param name="clubRoot"></param>
        /// <returns></returns>
        public ClubContext GetClubContext(IClubRoot clubRoot)
        {
            return new ClubContext(clubRoot);
        }

        /// <summary>
        /// Get a club context given a club
        /// </summary>
        /// <param name="club"></param>
        /// <returns></returns>
        public ClubContext GetClubContext(Club club)
        {
            // Throws if the club has no resolvable display page (GetRoot then gives no root),
            // rather than returning null.
            IClubRoot rootPage = GetRoot(club);

            return new ClubContext(rootPage);
        }

        /// <summary>
        /// Gets the club page associated with a given club
        /// </summary>
        /// <param name="club"></param>
        /// <returns></returns>
        public IClubPage GetPage( Club club )
        {
            // Returns null when the attribute is missing, not a GUID, or no longer maps to a page.
            PageReference pageReference = GetPageReference(club, "DisplayPageGuid");

            if (PageReference.IsNullOrEmpty(pageReference))
            {
                return null;
            }

            return DataFactory.Instance.GetPage(pageReference) as IClubPage;
        }

        /// <summary>
        /// Associates the given club page with the given club - to propagate this across all foundation servers a Club Handler update is performed
        /// A cloned copy of the given inputted club is returned
        /// </summary>
        /// <param name="club"></param>
        /// <param name="clubPage"></param>
        public Club SetPage( Club club, IClubPage clubPage)
        {
            // Clone club to ensure it hasn't been cached elsewhere
            club = club.Clone() as Club;

            // Only the clone is changed and saved; callers should use the returned club, as the
            // one passed in keeps the old attribute value.
            club.SetAttributeValue<string>("DisplayPageGuid", clubPage.PageGuid.ToString());

            ClubHandler.Instance.UpdateClub(club);

            return club;
        }

        /// <summary>
        /// Gets the club root used as context assoicated to the given club
        /// </summary>
        /// <param name="club"></param>
        /// <returns></returns>
        public IClubRoot GetRoot( Club club )
        {
            // A club without a display page has no root; otherwise the root is taken to be the
            // parent of the club's page.
            IClubPage clubPage = GetPage(club);
            if (clubPage == null)
            {
                return null;
            }

            return DataFactory.Instance.GetPage( clubPage.ParentLink ) as IClubRoot;
        }

        public IClubTreeEditorialRootPage GetEditorialPage(Club club)
        {
            PageReference pageReference = GetPageReference(club, "EditorialPageGuid");

            if (PageReference.IsNullOrEmpty(pageReference))
            {
                return null;
            }

            return DataFactory.Instance.GetPage(pageReference) as IClubTreeEditorialRootPage;
        }
        public Club SetEditorialPage(Club club, IClubTreeEditorialRootPage editorialPage)
        {
            // Clone club to ensure it hasn't been cached elsewhere
            club = club.Clone() as Club;

            club.SetAttributeValue<string>("EditorialPageGuid", editorialPage.PageGuid.ToString());

            ClubHandler.Instance.UpdateClub(club);

            return club;
        }

        public Club SetDocumentsPage(Club club, IClubTreeDocumentsPage documentsPage)
        {
            // Clone club to ensure it hasn't been cached elsewhere
            club = club.Clone() as Club;

            club.SetAttributeValue<string>("DocumentsPageGuid", documentsPage.PageGuid.ToString());

            ClubHandler.Instance.UpdateClub(club);

            return club;
        }
        public IClubTreeDocumentsPage GetDocumentsPage(Club club)
        {
            PageReference pageReference = GetPageReference(club, "DocumentsPageGuid");

            if (PageReference.IsNullOrEmpty(pageReference))
            {
                return null;
            }

            return DataFactory.Instance.GetPage(pageReference) as IClubTreeDocumentsPage;
        }
        private PageReference GetPageReference(Club club, string attributeName)
        {
            // An unparsable attribute gives Guid.Empty, which is then looked up like any other
            // GUID; a missing mapping gives EmptyReference.
            Guid clubPageGuid = GetClubPageGuid(club, attributeName);

            PermanentPageLinkMap mapping = PermanentLinkMapStore.Find(clubPageGuid) as PermanentPageLinkMap;
            if (mapping != null)
            {
                return mapping.PageReference;
            }

            return PageReference.EmptyReference;
        }

        private Guid GetClubPageGuid(Club club, string attributeName)
        {
            // Attribute values are held as strings, e.g. a page GUID written by SetPage as
            // "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
            string pageIdentifier = club.GetAttributeValue<string>(attributeName);

            Guid pageIdentifierGuid;
            if (!Guid.TryParse(pageIdentifier, out pageIdentifierGuid))
            {
                return Guid.Empty;
            }

            return pageIdentifierGuid;
        }

        /// <summary>
        /// Gets the club owner of a given entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public Club GetClubOwner(IEntity entity)
        {
            // Not the best but entity types are sealed
            Club owningClub = null;

            // Dispatch by runtime type to the private overloads; any other entity type yields
            // null.
            if (entity is Event)
            {
                owningClub = this.GetClubOwner(entity as Event);
            }
            else if (entity is Image)
            {
                owningClub = this.GetClubOwner(entity as Image);
            }
            else if (entity is Topic)
            {
                owningClub = this.GetClubOwner(entity as Topic);
            }
            else if (entity is Blog)
            {
                owningClub = this.GetClubOwner(entity as Blog);
            }
            else if (entity is Entry)
            {
                owningClub = this.GetClubOwner(entity as Entry);
            }

            return owningClub;
        }

        public Club GetClubOwner(VersioningFile file)
        {
            // Documents belong to a club only when the owning page of their virtual path is a club
            // documents page; otherwise null.
            IClubTreeDocumentsPage page = UnifiedDirectory.GetOwnerPageFromVirtualPath(file.VirtualPath) as IClubTreeDocumentsPage;

            if (page != null)
            {
                return page.AssociatedClub;
            }

            return null;
        }

        public Club GetClubOwner(PageData page)
        {
            // Only direct children of a club editorial root are attributed to a club, so deeper
            // descendants return null.
            if (!PageReference.IsNullOrEmpty(page.ParentLink))
            {
                IClubTreeEditorialRootPage editorialPage = DataFactory.Instance.GetPage(page.ParentLink) as IClubTreeEditorialRootPage;
                if (editorialPage != null)
                {
                    return editorialPage.AssociatedClub; 
                }
            }
            return null;
        }
        
        private Club GetClubOwner(Event evt)
        {
            // Owner found through the container's OwnedBy; a null owner or an owner that is not a
            // Club both yield null.
            Calendar calendar = evt.Calendar;

            // It is possible to create 'orphaned' calendars, in that case Club will totally be null
            if (calendar.OwnedBy == null)
            {
                return null;
            }

            return calendar.OwnedBy.Entity as Club;
        }

        private Club GetClubOwner(Image image)
        {
            ImageGallery gallery = image.ImageGallery;

            // It is possible to create 'orphaned' galleries, in that case Club will totally be null;
            // an image outside any gallery (a profile portrait) has no club either
            if (gallery == null || gallery.OwnedBy == null)
            {
                return null;
            }

            return gallery.OwnedBy.Entity as Club;
        }

        private Club GetClubOwner(Topic topic)
        {
            RoomBase room = topic.Room;

            // It is possible to create 'orphaned' rooms, in that case Club will totally be null
            if (room.OwnedBy == null)
            {
                return null;
            }

            return room.OwnedBy.Entity as Club;
        }

        private Club GetClubOwner(Blog blog)
        {
            if (blog.OwnedBy == null)
            {
                return null;
            }

            return blog.OwnedBy.Entity as Club;
        }

        private Club GetClubOwner(Entry entry)
        {
            // Blog entries take the owner of the blog they belong to.
            return this.GetClubOwner(entry.Blog);
        }
        #endregion
    }
}
