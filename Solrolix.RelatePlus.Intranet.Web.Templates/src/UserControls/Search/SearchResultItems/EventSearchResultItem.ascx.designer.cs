namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public partial class EventSearchResultItem
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.DateDisplay dateDisplay;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkTitle;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.SearchItemMetaAttributes searchItemMetaAttributes;
    }
}
