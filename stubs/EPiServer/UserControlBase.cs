// Stand-in for the host platform: the base of user controls, giving the page the request is for.
using System.Web.UI;
using EPiServer.Core;

namespace EPiServer
{
    public class UserControlBase : UserControl
    {
        /// <summary>The page whose id is in the request's "id" query parameter, or null.</summary>
        public PageData CurrentPage
        {
            get
            {
                int id;
                return int.TryParse(Request.QueryString["id"], out id) ? GetPage(new PageReference(id)) : null;
            }
        }

        public PageData GetPage(PageReference pageLink)
        {
            return DataFactory.Instance.GetPage(pageLink);
        }
    }
}
