// Stand-in for the host platform: the site settings, read from the application settings of the configuration.
using System.Configuration;
using System.Web;

namespace EPiServer.Configuration
{
    public class Settings
    {
        private static readonly Settings _instance = new Settings();

        public static Settings Instance
        {
            get { return _instance; }
        }

        /// <summary>The edit-UI root, app-relative ("~/..."); appSetting "UIUrl", "~/UI/" when not set.</summary>
        public Url UIUrl
        {
            get { return new Url(ConfigurationManager.AppSettings["UIUrl"] ?? "~/UI/"); }
        }

        /// <summary>The site's root URL: appSetting "SiteUrl", else the current request's, else null.</summary>
        public System.Uri SiteUrl
        {
            get
            {
                string configured = ConfigurationManager.AppSettings["SiteUrl"];
                if (!string.IsNullOrEmpty(configured))
                {
                    return new System.Uri(configured);
                }
                var context = HttpContext.Current;
                if (context == null)
                {
                    return null;
                }
                var request = context.Request;
                return new System.Uri(request.Url.GetLeftPart(System.UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/");
            }
        }
    }
}
