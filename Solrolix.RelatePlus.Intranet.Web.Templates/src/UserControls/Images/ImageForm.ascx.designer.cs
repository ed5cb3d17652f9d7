namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    public partial class ImageForm
    {
        protected global::System.Web.UI.WebControls.LinkButton linkButtonRemove;

        protected global::System.Web.UI.WebControls.Image imageThumbnail;

        protected global::System.Web.UI.WebControls.Label labelName;

        protected global::System.Web.UI.WebControls.TextBox textBoxName;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidatorName;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCategory;

        protected global::System.Web.UI.WebControls.Label labelCategory;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CategorySelection categorySelection;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkBack;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonSave;
    }
}
