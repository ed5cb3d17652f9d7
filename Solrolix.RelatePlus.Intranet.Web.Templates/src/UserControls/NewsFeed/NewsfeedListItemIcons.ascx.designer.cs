namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
	public partial class NewsfeedListItemIcons
	{
		protected global::System.Web.UI.WebControls.Image imageClub;

		protected global::System.Web.UI.WebControls.Image imageUser;

		protected global::System.Web.UI.WebControls.Image imageGenericImage;
	}
}
