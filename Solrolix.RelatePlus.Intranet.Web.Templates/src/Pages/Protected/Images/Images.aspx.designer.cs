namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Images
{
    public partial class Images
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
        protected global::System.Web.UI.WebControls.Literal literalHeading;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderAddImage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liUploadImage;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkAddImage;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImageUploader imageUploader;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.ImagesList imagesList;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
