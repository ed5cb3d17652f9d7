namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class ReplyForm
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.WebControls.RelatePlusEditor editorBody;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorReply;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonPostReply;
    }
}
