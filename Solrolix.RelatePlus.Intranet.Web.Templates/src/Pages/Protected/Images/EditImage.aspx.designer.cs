namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images
{
    public partial class EditImage
    {
        protected global::System.Web.UI.WebControls.Literal literalDescribeImages;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImageForm imageForm;
    }
}
