namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed
{
    public partial class NewsFeedList
    {
        protected global::System.Web.UI.WebControls.ListView listViewNewsFeedStories;
    }
}
