namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class StatusUpdated
    {
        protected global::System.Web.UI.WebControls.Literal literalAction;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkContent;

        protected global::System.Web.UI.WebControls.Image imageContent;
    }
}
