/*
 * Runs a two-step image upload. Without step=2 in the query string, only the multi-upload control
 * is bound. With it, the uploader is hidden and an editor opens on the user's temporary upload
 * gallery, where the upload handler adds new images awaiting activation. The editor moves images
 * into ParentEntity, with the categorization settings passed on.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    /// <summary>
    /// Codebehind for the ImageUploader user control.
    /// </summary>
    public partial class ImageUploader : FormControlBase<Image, ImageGallery, GeneralGlobalization>
    {
        /// <summary>
        /// Binds the controls' data source and fills child controls with data.
        /// </summary>
        public override void DataBind()
        {
            // Binds only on the first request, so a postback keeps the step and the editor's
            // state.
            if (IsPostBack) return;

            if (Request.QueryString["step"] == "2")
            {
                this.multiUpload.Visible = false;
                // The same per-user gallery that UploadImage fills with images awaiting
                // activation.
                var tempImageGallery = ImageUtility.GetTemporaryUploadImageGallery(CurrentUser);

                this.editUploadedImages.Visible = true;
                this.editUploadedImages.ImageGalleryToEdit = tempImageGallery;
                // The gallery this form belongs to is where the edited images are meant to go.
                this.editUploadedImages.ToImageGallery = ParentEntity;
                this.editUploadedImages.AllowCategorization = AllowCategorization;
                this.editUploadedImages.SelectedCategory = SelectedCategory;
                this.editUploadedImages.DataBind();
            }
            else
            {
                this.multiUpload.DataBind();
            }
        }
    }
}
