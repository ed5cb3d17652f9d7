/*
 * Master-page code-behind that gives its pages two content placeholders, one for content and one
 * for inline JavaScript.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.MasterPages
{
	public class FormMasterPage : MasterPage 
	{
		protected ContentPlaceHolder contentPlaceHolderContent;
		protected ContentPlaceHolder contentPlaceHolderInlineJavascript;
	}
}
