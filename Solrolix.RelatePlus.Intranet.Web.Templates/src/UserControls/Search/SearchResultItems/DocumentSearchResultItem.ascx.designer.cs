namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
	public partial class DocumentSearchResultItem
	{
		protected global::System.Web.UI.WebControls.HyperLink hyperLinkTitle;
	}
}
