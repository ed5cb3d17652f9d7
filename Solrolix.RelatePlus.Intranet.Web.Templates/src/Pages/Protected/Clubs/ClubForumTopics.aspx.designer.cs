namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubForumTopics
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCreateTopic;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liCreateTopic;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkCreateTopic;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicForm topicForm;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicList topicList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
