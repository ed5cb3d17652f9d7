// Stand-in for the host platform: turns internal URLs into the ones shown to visitors.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EPiServer.Core;

namespace EPiServer.Web
{
    /// <summary>
    /// The stand-in has no friendly URLs: a page's external URL is its template with "?id=N" (PageData.LinkURL).
    /// Converting resolves permanent links and adds the page id when a page is given; excluded paths are left alone.
    /// </summary>
    public class UrlRewriteProvider
    {
        private readonly List<string> _excludedPaths = new List<string> { "/App_Themes/", "/WebResource.axd", "/ScriptResource.axd" };

        public IEnumerable<string> ExcludedPaths
        {
            get
            {
                lock (_excludedPaths)
                {
                    return _excludedPaths.ToList();
                }
            }
        }

        public void ClearExcludedPaths()
        {
            lock (_excludedPaths)
            {
                _excludedPaths.Clear();
            }
        }

        public void AddExcludedPath(string path)
        {
            lock (_excludedPaths)
            {
                _excludedPaths.Add(path);
            }
        }

        /// <summary>Rewrites the builder in place; false when its path is excluded.</summary>
        public bool ConvertToExternal(UrlBuilder url, PageReference pageLink, Encoding encoding)
        {
            if (ExcludedPaths.Any(p => url.Path.StartsWith(ApplicationRelative(p), StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }
            PermanentLinkMapStore.ToMapped(url);
            if (!PageReference.IsNullOrEmpty(pageLink) && url.QueryCollection["id"] == null)
            {
                url.QueryCollection["id"] = pageLink.ID.ToString();
            }
            return true;
        }

        private static string ApplicationRelative(string path)
        {
            return Hosting.VirtualPathHandler.ApplicationPath + path.TrimStart('/');
        }
    }
}
