namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class TopicForm
    {
        protected global::System.Web.UI.WebControls.Label labelHeader;
        protected global::System.Web.UI.WebControls.TextBox textBoxHeader;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorHeader;
        protected global::System.Web.UI.WebControls.Label labelBody;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.WebControls.RelatePlusEditor editorBody;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorBody;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCategory;
        protected global::System.Web.UI.WebControls.Label labelCategorySelection;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelection;
        protected global::System.Web.UI.WebControls.Label labelActivatePoll;
        protected global::System.Web.UI.WebControls.CheckBox checkBoxPoll;
        protected global::System.Web.UI.WebControls.Label labelPollQuestion;
        protected global::System.Web.UI.WebControls.TextBox textBoxPollQuestion;
        protected global::System.Web.UI.WebControls.Label labelPollAnswers;
        protected global::System.Web.UI.WebControls.CustomValidator customValidatorPoll;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonPostTopic;
    }
}
