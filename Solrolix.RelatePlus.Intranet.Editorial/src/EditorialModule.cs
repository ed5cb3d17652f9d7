/*
 * Keeps community entities in step with page publishing and deletion, after the CMS initialization
 * module has run. When a page implementing ICommunityCategorizablePage is published, its entity is
 * fetched or built. The entity's categories are then replaced with the page's current ones, and it
 * is added to or updated in the dynamic entity store. When such a page is deleted, its entity is
 * removed by page GUID. Uninitialize detaches the same two handlers.
 */
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration;
using EPiServer;
using EPiServer.Community;
using EPiServer.Core;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Web;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    [ModuleDependency(typeof(InitializationModule))]
    public class EditorialModule : IInitializableModule
    {
        #region IInitializableModule Members

        public void Initialize(InitializationEngine context)
        {
            DataFactory.Instance.PublishedPage += Instance_PublishedPage;
            DataFactory.Instance.DeletedPage += Instance_DeletedPage;
        }

        private void Instance_PublishedPage(object sender, PageEventArgs e)
        {
            var page = e.Page;
            if (page == null)
                return;

            if (page is ICommunityCategorizablePage)
            {
                var catPage = (ICommunityCategorizablePage)page;
                var categories = catPage.Categories;

                bool isNew = false;
                // Called without createIfNotExists, so nothing is stored yet; a new entity is
                // added only once, below, after its categories are set.
                var entity = EditorialManager.Instance.GetCommunityEntity(page);
                if (entity == null)
                {
                    isNew = true;
                    entity = new PageDataCommunityEntity(page);
                }

                // Clearing first makes the entity mirror the page exactly: a category taken off
                // the page is dropped. A null or empty category list leaves the entity with none.
                entity.Categories.Clear();

                if (categories != null && categories.Any())
                {
                    foreach (var category in categories)
                        entity.Categories.Add(category);
                }

                // A new entity must be added rather than updated, because the store does not yet
                // hold it.
                if (isNew)
                    DynamicCommunityEntitiesManager.Instance.AddDynamicCommunityEntity(entity);
                else
                    DynamicCommunityEntitiesManager.Instance.UpdateDynamicCommunityEntity(entity);
            }
        }

        private void Instance_DeletedPage(object sender, PageEventArgs e)
        {
            var page = e.Page as ICommunityCategorizablePage;
            if (page == null)
                return;

            // Only pages implementing the interface reach this point; other deleted pages leave
            // any entity in place.
            DynamicCommunityEntitiesManager.Instance.RemoveDynamicCommunityEntity(e.Page.PageGuid);
        }

        #endregion

        #region IModule Members

        public void Preload(string[] parameters)
        {
        }

        /// <summary>
        /// Removes exactly the handlers attached in Initialize.
        /// </summary>
        public void Uninitialize(InitializationEngine context)
        {
            DataFactory.Instance.PublishedPage -= Instance_PublishedPage;
            DataFactory.Instance.DeletedPage -= Instance_DeletedPage;
        }

        #endregion
    }
}
