// Stand-in for the host platform: URL helpers.
using System;
using System.Linq;

namespace EPiServer
{
    public static class UriSupport
    {
        public static Url UIUrl
        {
            get { return Configuration.Settings.Instance.UIUrl; }
        }

        /// <summary>The URL with the query parameter set (replaced when present); the value comes escaped (EscapeUriSegments).</summary>
        public static string AddQueryString(string url, string name, string value)
        {
            var builder = new UrlBuilder(url);
            builder.QueryCollection[name] = System.Web.HttpUtility.UrlDecode(value);
            return builder.ToString();
        }

        /// <summary>Makes a relative URL absolute against the site URL of the settings; unchanged when none is known.</summary>
        public static string AbsoluteUrlBySettings(string url)
        {
            var siteUrl = Configuration.Settings.Instance.SiteUrl;
            if (siteUrl == null || Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                return url;
            }
            return new Uri(siteUrl, url.TrimStart('~')).ToString();
        }

        public static string EscapeUriSegments(string path)
        {
            return string.Join("/", path.Split('/').Select(Uri.EscapeDataString));
        }
    }
}
