namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class SingleTopic
    {
        protected global::System.Web.UI.WebControls.Literal literalHeader;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderEdit;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEdit;

        protected global::System.Web.UI.WebControls.Literal literalHeaderTopic;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicItem topicItem;

        protected global::System.Web.UI.WebControls.ListView listViewTopicReplies;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.ReplyForm replyForm;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
