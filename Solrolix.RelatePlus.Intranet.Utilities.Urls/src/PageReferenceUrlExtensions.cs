/*
 * Resolves a page reference to its link URL. It returns an empty string for a null reference or
 * for a page that is missing or not published. It can optionally convert the URL to the external
 * rewritten form and then make it absolute using site settings.
 */
using System;
using System.Text;
using EPiServer.Core;
using EPiServer;
using System.Web;
using EPiServer.DataAbstraction;
using Solrolix.RelatePlus.Intranet.Framework.Settings;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public static class PageReferenceUrlExtensions
    {
        public static string GetUrl(this PageReference pageReference, bool externalUrl = false, bool absoluteUrl = false)
        {
            if (pageReference == null)
            {
                return string.Empty;
            }

            var page = DataFactory.Instance.GetPage(pageReference);

            if (page == null || !page.CheckPublishedStatus(PagePublishedStatus.Published))
            {
                return string.Empty;
            }

            string url = string.Empty;
            if (externalUrl)
            {
                UrlBuilder ub = new UrlBuilder(page.LinkURL);
                // Conversion runs before the absolute step, so when both flags are set the
                // absolute URL is built from the rewritten path.
                EPiServer.Global.UrlRewriteProvider.ConvertToExternal(ub, pageReference, Encoding.UTF8);
                url = ub.Uri.ToString();
            }
            else
            {
                url = page.LinkURL;
            }

            if (absoluteUrl)
            {
                url = UriSupport.AbsoluteUrlBySettings(url);
            }
            
            return url;
        }
    }
}
