/*
 * Maps between CMS pages and the community entities keyed by each page's GUID, and derives display
 * data from a page. One shared instance serves the filtering manager, the publish handlers and the
 * syndication code. GetPage resolves an entity back to its page through the permanent link map.
 * GetCreator turns the page's CreatedBy name into a registered user author or a guest author.
 */
using Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration;
using EPiServer;
using EPiServer.Community;
using EPiServer.Core;
using EPiServer.Web;
using EPiServer.Common;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public class EditorialManager
    {
        private static EditorialManager _instance = new EditorialManager();
        public static EditorialManager Instance { get { return _instance; } }

        /// <summary>
        /// Returns the stored entity when one exists. If none exists and createIfNotExists is
        /// false, it returns null; otherwise it adds a new entity for the page's GUID and returns
        /// the result of that add.
        /// </summary>
        public PageDataCommunityEntity GetCommunityEntity(PageData page, bool createIfNotExists = false)
        {
            var entity = DynamicCommunityEntitiesManager.Instance.GetDynamicCommunityEntity(page.PageGuid) as PageDataCommunityEntity;
            if (entity != null)
                return entity;

            // doesnt exist. add it?
            if (createIfNotExists)
                return DynamicCommunityEntitiesManager.Instance.AddDynamicCommunityEntity(new PageDataCommunityEntity(page)) as PageDataCommunityEntity;
            
            return null;
        }

        public string GetDisplayName(PageData page)
        {
            // Heading is used only when it has non-whitespace text; otherwise the page name is
            // shown.
            if (page is IEditorialContentPage && !string.IsNullOrWhiteSpace(((IEditorialContentPage)page).Heading))
                return ((IEditorialContentPage)page).Heading;

            return page.PageName;
        }

        public PageData GetPage(PageDataCommunityEntity pageEntity)
        {
            // Returns null when the entity's UniqueID has no permanent page mapping or maps to an
            // empty page reference.
            var mapping = PermanentLinkMapStore.Find(pageEntity.UniqueID) as PermanentPageLinkMap;
            if (mapping == null || PageReference.IsNullOrEmpty(mapping.PageReference))
                return null;

            return DataFactory.Instance.GetPage(mapping.PageReference);
        }

        public IAuthor GetCreator(PageData page)
        {
            var userName = page.CreatedBy;
            if (!string.IsNullOrEmpty(userName))
            {
                var user = CommunitySystem.CurrentContext.DefaultSecurity.GetUserByUserName(userName);
                if (user != null)
                    return new UserAuthor(user);
            }

            // Also reached for a null or empty name, or for a name with no matching community
            // user.
            return new GuestAuthor(userName);
        }
    }
}
