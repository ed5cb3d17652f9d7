namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
	public partial class NewsFeedFilterSelection
	{
		protected global::System.Web.UI.WebControls.PlaceHolder placeHolderAddFilters;

		protected global::System.Web.UI.WebControls.HyperLink hyperLinkAddFilter;

		protected global::System.Web.UI.WebControls.PlaceHolder placeHolderAddMandatoryFilter;

		protected global::System.Web.UI.WebControls.HyperLink hyperLinkAddMandatoryFilter;
	}
}
