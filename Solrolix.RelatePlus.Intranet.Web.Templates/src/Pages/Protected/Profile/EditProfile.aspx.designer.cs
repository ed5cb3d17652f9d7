namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    public partial class EditProfile
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;
        protected global::System.Web.UI.WebControls.Label labelFirstName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorFirstName;
        protected global::System.Web.UI.WebControls.TextBox textBoxFirstName;
        protected global::System.Web.UI.WebControls.Label labelLastName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorLastName;
        protected global::System.Web.UI.WebControls.TextBox textBoxLastName;
        protected global::System.Web.UI.WebControls.Label labelPhoneNumber1;
        protected global::System.Web.UI.WebControls.TextBox textBoxPhoneNumber1;
        protected global::System.Web.UI.WebControls.Label labelPhoneNumber2;
        protected global::System.Web.UI.WebControls.TextBox textBoxPhoneNumber2;
        protected global::System.Web.UI.WebControls.Label labelEmail;
        protected global::System.Web.UI.WebControls.TextBox textBoxEmail;
        protected global::System.Web.UI.WebControls.Label labelIM;
        protected global::System.Web.UI.WebControls.TextBox textBoxIM;
        protected global::System.Web.UI.WebControls.Label labelOrganizationUnit;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelectionUnit;
        protected global::System.Web.UI.WebControls.Label labelTitle;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelectionTitle;
        protected global::System.Web.UI.WebControls.Label labelCompetence;
        protected global::System.Web.UI.WebControls.TextBox textBoxCompetenceTag;
        protected global::System.Web.UI.WebControls.Label labelEmailNotification;
        protected global::System.Web.UI.WebControls.CheckBox checkBoxEmailNotification;
        protected global::System.Web.UI.WebControls.Image imageProfilePhoto;
        protected global::System.Web.UI.WebControls.Label labelProfilePhoto;
        protected global::System.Web.UI.WebControls.CustomValidator customValidatorProfilePhoto;
        protected global::System.Web.UI.WebControls.FileUpload fileUploadProfilePhoto;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonSave;
    }
}
