namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class CommentList
    {
        protected global::System.Web.UI.WebControls.ListView listViewComments;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderAddComment;

        protected global::System.Web.UI.WebControls.Literal literalCreateCommentHeader;

        protected global::System.Web.UI.WebControls.TextBox textBoxComment;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorComment;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonAddComment;
    }
}
