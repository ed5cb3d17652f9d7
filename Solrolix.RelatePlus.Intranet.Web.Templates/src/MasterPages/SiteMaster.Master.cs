/*
 * Master page code-behind that declares three placeholders for content pages to fill: menu, page
 * content and inline JavaScript. It holds no logic.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
    public class SiteMasterPage : MasterPage
    {
        protected ContentPlaceHolder contentPlaceHolderMenu;
        protected ContentPlaceHolder contentPlaceHolderPageContent;
        protected ContentPlaceHolder contentPlaceHolderInlineJavascript;
    }
}
