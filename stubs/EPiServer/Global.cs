// Stand-in for the host platform: the base of the site's application class; it runs the initialization modules once the application has started.
using System;
using System.Web;
using EPiServer.Core;
using EPiServer.Enterprise;
using EPiServer.Framework.Initialization;
using EPiServer.Web;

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
            BeginRequest += RewriteTemplateWithoutId;
        }

        /// <summary>
        /// A page's URL without its id (a filter link drops the query) is served as the one page of that template,
        /// as the host's URL rewriting would; a template used by several pages is left alone.
        /// </summary>
        private void RewriteTemplateWithoutId(object sender, EventArgs e)
        {
            HttpRequest request = Context.Request;
            string prefix = request.Path + "?id=";
            var pages = request.QueryString["id"] != null ? null : DataFactory.Instance.FindPages(p => p.LinkURL.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            if (pages == null || pages.Count != 1)
            {
                return;
            }
            string query = request.Url.Query.TrimStart('?');
            Context.RewritePath(request.Path, string.Empty, "id=" + pages[0].PageLink.ID + (query.Length > 0 ? "&" + query : string.Empty));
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
