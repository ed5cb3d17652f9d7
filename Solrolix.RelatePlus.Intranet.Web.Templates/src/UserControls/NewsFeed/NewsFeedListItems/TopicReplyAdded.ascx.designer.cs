namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class TopicReplyAdded
    {
        protected global::System.Web.UI.WebControls.Literal literalAction;

        protected global::System.Web.UI.WebControls.Literal literalContent;
    }
}
