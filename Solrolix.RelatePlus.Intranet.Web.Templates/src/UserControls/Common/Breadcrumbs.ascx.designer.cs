namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class Breadcrumbs
    {
        protected global::System.Web.UI.WebControls.ListView listViewBreadcrumb;
    }
}
