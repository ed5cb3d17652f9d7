namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    public partial class DocumentRename
    {
        protected global::System.Web.UI.WebControls.Label labelRenameDocument;

        protected global::System.Web.UI.WebControls.TextBox textBoxRenameDocument;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorRenameDocument;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonRenameDocument;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderErrorMessageRename;

        protected global::System.Web.UI.WebControls.Label labelErrorMessageRename;
    }
}
