// Stand-in for the host platform: the base of page templates, giving the typed page the request is for.
using System.Web.UI;
using EPiServer;
using EPiServer.Core;

namespace PageTypeBuilder.UI
{
    public class TemplatePage<T> : Page where T : TypedPageData
    {
        /// <summary>The page whose id is in the request's "id" query parameter, or an empty reference.</summary>
        public PageReference CurrentPageLink
        {
            get
            {
                int id;
                return int.TryParse(Request.QueryString["id"], out id) ? new PageReference(id) : PageReference.EmptyReference;
            }
        }

        /// <summary>The current page as the page class, or null when there is none of that class.</summary>
        public T CurrentPage
        {
            get { return DataFactory.Instance.GetPage(CurrentPageLink) as T; }
        }
    }
}
