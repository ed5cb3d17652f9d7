namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
	public partial class ClubForm
	{
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl articleForm;
		protected global::System.Web.UI.WebControls.Label labelHeader;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorHeader;
		protected global::System.Web.UI.WebControls.TextBox textBoxHeader;
		protected global::System.Web.UI.WebControls.Label labelBody;
		protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorBody;
		protected global::System.Web.UI.WebControls.TextBox textBoxDescription;
		protected global::System.Web.UI.WebControls.PlaceHolder placeHolderHidden;
		protected global::System.Web.UI.WebControls.Label labelHidden;
		protected global::System.Web.UI.WebControls.CheckBox checkBoxHidden;
		protected global::System.Web.UI.WebControls.Label labelCategories;
		protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelection;
		protected global::System.Web.UI.WebControls.Label labelClubPhoto;
		protected global::System.Web.UI.WebControls.FileUpload fileUploadClubPhoto;
		protected global::System.Web.UI.WebControls.CustomValidator customValidatorClubPhoto;
		protected global::System.Web.UI.WebControls.LinkButton linkButtonRemove;
		protected global::System.Web.UI.WebControls.LinkButton linkButtonSubmit;
	}
}
