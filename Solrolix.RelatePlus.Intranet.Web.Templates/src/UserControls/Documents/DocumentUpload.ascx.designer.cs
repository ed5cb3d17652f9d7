namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents
{
    public partial class DocumentUpload
    {
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderErrorMessageUpload;

        protected global::System.Web.UI.WebControls.Label labelErrorMessageUpload;

        protected global::System.Web.UI.WebControls.Label labelChooseFile;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorSelectFile;

        protected global::System.Web.UI.WebControls.FileUpload fileInput;

        protected global::System.Web.UI.WebControls.Label labelDocumentTitle;

        protected global::System.Web.UI.WebControls.TextBox textBoxDocumentTitle;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCategorize;

        protected global::System.Web.UI.WebControls.Label labelChooseCategories;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelectionUpload;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonUploadFile;
    }
}
