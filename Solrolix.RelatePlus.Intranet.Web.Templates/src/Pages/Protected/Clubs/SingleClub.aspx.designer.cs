namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class SingleClub
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.AttributeList attributeList;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedList newsFeedList;
    }
}
