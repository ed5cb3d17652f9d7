// Stand-in for the host platform: the base of the site's application class; it runs the initialization modules once the application has started.
using System;
using System.Web;
using EPiServer.Core;
using EPiServer.Enterprise;
using EPiServer.Framework.Initialization;
using EPiServer.Web;
using EPiServer.Web.Hosting;

namespace EPiServer
{
    public class Global : HttpApplication
    {
        private static readonly UrlRewriteProvider _urlRewriteProvider = new UrlRewriteProvider();

        public static UrlRewriteProvider UrlRewriteProvider
        {
            get { return _urlRewriteProvider; }
        }

        /// <summary>
        /// Runs after Application_Start, before the first request: the engine initializes the modules and the
        /// page tree is imported, both only once. A request for the site root is sent on to the start page.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitializationEngine.Initialize();
            PageTreeLoader.LoadOnce();
            BeginRequest += RedirectRootToStartPage;
            PostAuthorizeRequest += SendFileVersion;
        }

        /// <summary>
        /// A file version's path ("&lt;file path&gt;/&lt;version id&gt;/") reaches the application as the file's path
        /// plus path info, so the version's content is sent here (Read access to its folder needed).
        /// </summary>
        private void SendFileVersion(object sender, EventArgs e)
        {
            var request = Context.Request;
            var provider = request.PathInfo.Length == 0 ? null : VirtualPathHandler.FindOwner(request.FilePath);
            var version = provider == null ? null : provider.GetFile(request.FilePath + request.PathInfo) as VersioningVersion;
            if (version != null)
            {
                Context.Response.ContentType = MimeMapping.GetMimeMapping(request.FilePath);
                using (var content = version.Open())
                {
                    content.CopyTo(Context.Response.OutputStream);
                }
                CompleteRequest();
            }
        }

        private void RedirectRootToStartPage(object sender, EventArgs e)
        {
            if (Context.Request.AppRelativeCurrentExecutionFilePath != "~/")
            {
                return;
            }
            var start = DataFactory.Instance.GetPage(PageReference.StartPage);
            if (start != null)
            {
                Context.Response.Redirect(start.LinkURL, false);
                CompleteRequest();
            }
        }
    }
}
