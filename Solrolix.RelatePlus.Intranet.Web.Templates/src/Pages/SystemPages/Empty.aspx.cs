using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;

using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.SystemPages
{
    public partial class Empty : RelatePlusPageBase<EmptyPageType, GeneralGlobalization>
    {
    }
}
