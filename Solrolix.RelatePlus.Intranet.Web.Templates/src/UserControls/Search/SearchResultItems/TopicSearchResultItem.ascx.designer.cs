namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public partial class TopicSearchResultItem
    {
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkTitle;

        protected global::System.Web.UI.WebControls.Literal literalBody;
    }
}
