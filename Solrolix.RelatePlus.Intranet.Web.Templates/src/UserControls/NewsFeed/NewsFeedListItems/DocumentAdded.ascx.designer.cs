namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class DocumentAdded
    {
        protected global::System.Web.UI.WebControls.Literal literalAction;
    }
}
