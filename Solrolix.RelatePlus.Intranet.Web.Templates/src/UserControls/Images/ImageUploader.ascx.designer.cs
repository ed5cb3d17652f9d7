namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    public partial class ImageUploader
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.MultiUpload multiUpload;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images.EditUploadedImages editUploadedImages;
    }
}
