/*
 * Keeps the image filter cache in step with gallery changes. On application start it subscribes to
 * the handler's added, removed and updated image events. Each handler clears the cached filter
 * query results for the current user, a set of categories and the image's club owner. It does this
 * only when the event carries an Image and a current user exists.
 */
using EPiServer.Common.Modules;
using EPiServer.Common;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Community;

namespace Solrolix.RelatePlus.Intranet.Images
{
    /// <summary>
    /// The image module.
    /// </summary>
    public class ImageModule : IModule
    {
        /// <summary>
        /// Gets the administration module nodes.
        /// </summary>
        /// <value>The administration module nodes.</value>
        public IModuleTreeNode AdministrationNode
        {
            get
            {
                // Null means the module adds no node to the administration tree.
                return null;
            }
        }

        /// <summary>
        /// Called when [application start].
        /// </summary>
        /// <param name="context">The context.</param>
        public void OnApplicationStart(IModuleContext context)
        {
            // The subscriptions are made once, at start, and this module never removes them.
            ImageGalleryHandler.Instance.ImageAdded += new EPiServerCommonEventHandler(Instance_ImageAdded);
            ImageGalleryHandler.Instance.ImageRemoved += new EPiServerCommonEventHandler(Instance_ImageRemoved);
            ImageGalleryHandler.Instance.ImageUpdated += new EPiServerCommonEventHandler(Instance_ImageUpdated);
        }

        private void Instance_ImageAdded(string sender, EPiServerCommonEventArgs e)
        {
            var image = e.Object as Image;
            var currentUser = EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            // If the event object is not an Image, or no user is signed in, nothing is cleared and
            // cached results stay as they were.
            if (image == null || currentUser == null) { return; }

            // A new filtering manager is built for each event and holds no state of its own
            // between calls.
            new ImageFilteringManager().RemoveFilterQueriesResultCache(
                currentUser,
                image.Categories,
                ClubContextManager.Instance.GetClubOwner(image));
        }

        private void Instance_ImageRemoved(string sender, EPiServerCommonEventArgs e)
        {
            var image = e.Object as Image;
            var currentUser = EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            if (image == null || currentUser == null) { return; }

            new ImageFilteringManager().RemoveFilterQueriesResultCache(
                currentUser,
                image.Categories,
                ClubContextManager.Instance.GetClubOwner(image));
        }

        private void Instance_ImageUpdated(string sender, EPiServerCommonEventArgs e)
        {
            var image = e.Object as Image;
            var currentUser = EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;

            if (image == null || currentUser == null) { return; }

            // Unlike the added and removed handlers, which pass the image's own categories, this
            // one passes the result of CategoryUtility.GetImageCategories() with no argument.
            new ImageFilteringManager().RemoveFilterQueriesResultCache(
                currentUser,
                CategoryUtility.GetImageCategories(),
                ClubContextManager.Instance.GetClubOwner(image));
        }

        /// <summary>
        /// Gets the unique name of the module.
        /// </summary>
        /// <value>The unique name of the module.</value>
        public string UniqueName
        {
            // This fixed string is the module's identity and must stay unique.
            get { return "Solrolix.RelatePlus.Intranet.Images.ImageModule"; }
        }
    }
}
