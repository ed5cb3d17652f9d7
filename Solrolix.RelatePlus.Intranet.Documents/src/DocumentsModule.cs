using System;
using System.Web;
using System.Web.Hosting;
using EPiServer.Configuration;
using EPiServer.Framework;
using EPiServer.Framework.Initialization;
using EPiServer.Web;
using EPiServer.Web.Hosting;

namespace Solrolix.RelatePlus.Intranet.Documents
{
    /// <summary>
    /// Initialization runs after the CMS web initialization module, so the unified file system and
    /// its events are ready before the handler is attached.
    /// </summary>
    [ModuleDependency(typeof(EPiServer.Web.InitializationModule))]
    public class DocumentsModule : IInitializableModule
    {
        public void Initialize(InitializationEngine context)
        {
            UnifiedDirectory.UnifiedFileAdded += VersioningDirectory_UnifiedFileAdded;
        }

        /// <summary>
        /// Files added outside a versioning provider are ignored, since the community entity needs
        /// a VersioningFile path and Guid.
        /// </summary>
        private void VersioningDirectory_UnifiedFileAdded(UnifiedDirectory sender, UnifiedVirtualPathEventArgs e)
        {
            VersioningFile file = HostingEnvironment.VirtualPathProvider.GetFile(e.NewVirtualPath) as VersioningFile;
            if (file == null)
                return;

            // Uploads through the site's own pages get their entity from
            // DocumentManager.UploadFile instead, so only UI uploads are handled here.
            if (IsWithinEPiServerUI())
            {
                // When a document is added through EPiServer UI we want to create a supporting VersioningFileCommunityEntity
                // right away so that it is available in all views 
                DocumentManager.Instance.AddCommunityEntity(new VersioningFileCommunityEntity(file));
            }            
        }
        /// <summary>
        /// Determines if code is executing within the EPiServer UI application.
        /// </summary>
        /// <returns>True if code is executing within the EPiServer UI application; otherwise False.</returns>
        private bool IsWithinEPiServerUI()
        {
            if (HttpContext.Current == null || HttpContext.Current.Request == null)
                return false;

            // The UI URL setting is app-relative, so the leading "~" is stripped to compare it
            // against the raw request URL.
            return HttpContext.Current.Request.RawUrl.StartsWith(Settings.Instance.UIUrl.ToString().Replace("~", string.Empty));
        }

        public void Preload(string[] parameters)
        {
        }

        public void Uninitialize(InitializationEngine context)
        {
        }
    }
}
