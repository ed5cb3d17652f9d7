// Stand-in for the host platform: the base of the site's application class; it runs the initialization modules once the application has started.
using System.Web;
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

        /// <summary>Runs after Application_Start, before the first request; the engine initializes the modules only once.</summary>
        public override void Init()
        {
            base.Init();
            InitializationEngine.Initialize();
        }
    }
}
