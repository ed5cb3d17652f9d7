/*
 * Master page code-behind that declares two placeholders, page content and inline JavaScript, and
 * holds no logic.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
    public class NoMenuMasterPage : MasterPage
    {
        protected ContentPlaceHolder contentPlaceHolderPageContent;
        protected ContentPlaceHolder contentPlaceHolderInlineJavascript;
    }
}
