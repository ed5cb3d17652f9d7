// Stand-in for the host platform: the base of user controls, giving the page the request is for.
using System.Web.UI;
using EPiServer.Core;

namespace EPiServer
{
    public class UserControlBase : UserControl
    {
        /// <summary>The page the request is for (see DataFactory.GetRequestedPageLink), or null.</summary>
        public PageData CurrentPage
        {
            get { return GetPage(DataFactory.Instance.GetRequestedPageLink(Request)); }
        }

        public PageData GetPage(PageReference pageLink)
        {
            return DataFactory.Instance.GetPage(pageLink);
        }
    }
}
