// Stand-in for the host platform: the base of page templates, giving the typed page the request is for.
using System.Web.UI;
using EPiServer;
using EPiServer.Core;

namespace PageTypeBuilder.UI
{
    public class TemplatePage<T> : Page where T : TypedPageData
    {
        /// <summary>The page the request is for (DataFactory: "?id=", else the first page of this template), or an empty reference.</summary>
        public PageReference CurrentPageLink
        {
            get { return DataFactory.Instance.GetRequestedPageLink(Request); }
        }

        /// <summary>The current page as the page class, or null when there is none of that class.</summary>
        public T CurrentPage
        {
            get { return DataFactory.Instance.GetPage(CurrentPageLink) as T; }
        }
    }
}
