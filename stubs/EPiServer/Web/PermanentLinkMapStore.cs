// Stand-in for the host platform: permanent (GUID) links of pages and files and the URLs they map to.
using System;
using System.IO;
using System.Linq;
using EPiServer.Core;
using EPiServer.Web.Hosting;

namespace EPiServer.Web
{
    /// <summary>A permanent link path is "/link/" + the GUID as 32 hex digits + an extension, e.g. "/link/0f8fad5bd9cb469fa16570867728950e.aspx".</summary>
    public static class PermanentLinkMapStore
    {
        internal static string LinkRoot
        {
            get { return VirtualPathHandler.ApplicationPath + "link/"; }
        }

        /// <summary>The map of the file or page with the GUID, or null.</summary>
        public static PermanentLinkMap Find(Guid guid)
        {
            var file = VirtualPathHandler.FindFile(guid);
            if (file != null)
            {
                return new PermanentFileLinkMap(guid, file.VirtualPath);
            }
            return PermanentPageLinkMap.Find(guid);
        }

        /// <summary>Rewrites a permanent link in place to the page's or file's URL; false when it is none or points nowhere.</summary>
        public static bool ToMapped(UrlBuilder url)
        {
            string prefix = string.Empty;
            string path = url.Path;
            int scheme = path.IndexOf("://", StringComparison.Ordinal);
            if (scheme >= 0)
            {
                int pathStart = path.IndexOf('/', scheme + 3);
                prefix = pathStart < 0 ? path : path.Substring(0, pathStart);
                path = pathStart < 0 ? "/" : path.Substring(pathStart);
            }
            Guid guid;
            var map = TryParseLink(path, out guid) ? Find(guid) : null;
            if (map is PermanentFileLinkMap)
            {
                url.Path = prefix + map.MappedUrl;
                return true;
            }
            if (map is PermanentPageLinkMap)
            {
                var target = new UrlBuilder(map.MappedUrl);
                url.Path = prefix + target.Path;
                url.MergeQueryCollection(target.QueryCollection);
                return true;
            }
            return false;
        }

        internal static bool TryParseLink(string virtualPath, out Guid guid)
        {
            guid = Guid.Empty;
            string path = VirtualPathHandler.ToAbsolute(virtualPath);
            if (path == null || !path.StartsWith(LinkRoot, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string name = path.Substring(LinkRoot.Length);
            return name.IndexOf('/') < 0 && Guid.TryParseExact(Path.GetFileNameWithoutExtension(name), "N", out guid);
        }
    }

    public class PermanentFileLinkMap : PermanentLinkMap
    {
        /// <summary>MappedUrl is the file's virtual path with each segment URL-escaped.</summary>
        internal PermanentFileLinkMap(Guid guid, string virtualPath)
            : base(guid, string.Join("/", virtualPath.Split('/').Select(Uri.EscapeDataString)))
        {
        }
    }
}
