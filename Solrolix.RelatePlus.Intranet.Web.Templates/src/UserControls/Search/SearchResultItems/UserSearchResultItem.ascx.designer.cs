namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
	public partial class UserSearchResultItem
	{
		protected global::System.Web.UI.WebControls.HyperLink hyperLinkImageThumbnail;
		protected global::System.Web.UI.WebControls.HyperLink hyperLinkTitle;
		protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.SearchItemMetaAttributes searchItemMetaAttributes;
	}
}
