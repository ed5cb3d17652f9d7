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
            BeginRequest += AddPageIdToTemplateUrl;
        }

        /// <summary>A page template asked for without "?id=" serves the first page that uses the template, as a friendly URL would.</summary>
        private void AddPageIdToTemplateUrl(object sender, EventArgs e)
        {
            HttpRequest request = Context.Request;
            if (request.QueryString["id"] != null || !request.Path.EndsWith(".aspx", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            var page = DataFactory.Instance.FindPage(p => string.Equals(new UrlBuilder(p.LinkURL).Path, request.Path, StringComparison.OrdinalIgnoreCase));
            if (page != null)
            {
                string query = request.QueryString.ToString();
                Context.RewritePath(request.Path, string.Empty, "id=" + page.PageLink.ID + (query.Length > 0 ? "&" + query : string.Empty));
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
