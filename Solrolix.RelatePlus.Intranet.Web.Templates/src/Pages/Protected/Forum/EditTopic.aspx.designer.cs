namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Forum
{
    public partial class EditTopic
    {
        protected global::System.Web.UI.WebControls.Literal literalHeader;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum.TopicForm topicForm;
    }
}
