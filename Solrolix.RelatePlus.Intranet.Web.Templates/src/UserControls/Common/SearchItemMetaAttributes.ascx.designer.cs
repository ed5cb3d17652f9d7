namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class SearchItemMetaAttributes
    {
        protected global::System.Web.UI.WebControls.Repeater repeaterAttributes;
    }
}
