namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class SearchField
    {
        protected global::System.Web.UI.WebControls.TextBox textBoxSearchInput;

        protected global::System.Web.UI.WebControls.Button buttonSearch;
    }
}
