namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public partial class EditorialSearchResultItem
    {
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkTitle;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderBody;

        protected global::System.Web.UI.WebControls.Literal literalBody;
    }
}
