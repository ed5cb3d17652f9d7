namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Search
{
    public partial class SearchResult
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
        protected global::System.Web.UI.WebControls.Literal literalHeading;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultList searchResultList;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
