namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class EventAdded
    {
        protected global::System.Web.UI.WebControls.Literal literalAction;
    }
}
