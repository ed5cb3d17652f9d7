namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search
{
    public partial class SearchResultList
    {
        protected global::System.Web.UI.WebControls.ListView listViewResult;
    }
}
