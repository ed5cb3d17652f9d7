namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class TopicItem
    {
        protected global::System.Web.UI.WebControls.Literal literalTopicBody;
        protected global::System.Web.UI.WebControls.Literal literalDateAgo;
        protected global::System.Web.UI.WebControls.Image imageAuthor;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkAuthor;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Poll poll;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderEdit;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEdit;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderReply;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkReply;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkQuote;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderRemove;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonRemove;
    }
}
