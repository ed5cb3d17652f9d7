using System;
using System.Linq;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using Image = EPiServer.Community.ImageGallery.Image;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    /// <summary>
    /// This control is used for editing an existing image
    /// </summary>
    public partial class ImageForm : FormControlBase<Image, ImageGallery, ImageFormGlobalization>
    {
        /// <summary>
        /// Gets or sets the image to edit.
        /// </summary>
        /// <value>The image.</value>
        public Image Image { get; set; }

        /// <summary>
        /// When overridden in a derived class, binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // Nothing is bound without an image or on postback, so posted values stay in the
            // inputs.
            if (Image == null)
            {
                return;
            }
            if (IsPostBack)
            {
                return;
            }
            InitControls();
        }

        private void InitControls()
        {
            var image = Image;

            if (image == null)
            {
                Visible = false;
                return;
            }
            // Proportional scaling within the PhotoThumbnail width and height.
            var thumbnail = ImageGalleryHandler.Instance.GetThumbnail(image,
                                                                      ImageSizes.PhotoThumbnail.Width,
                                                                      ImageSizes.PhotoThumbnail.Height,
                                                                      ThumbnailFormat.Proportional);
            imageThumbnail.ImageUrl = thumbnail.GetUrl();
            imageThumbnail.AlternateText = image.Header.ToFormattedToolTip();

            textBoxName.Text = image.Header;

            // The remove button is made visible only for users allowed to remove the image. The
            // click handler checks this again.
            if (SecurityManager.Instance.CanRemoveImage(CurrentUser, image))
            {
                linkButtonRemove.Visible = true;
                linkButtonRemove.Text = Translations.RemoveImageLinkButtonText;
                MakeConfirmable(linkButtonRemove);
            }

            // The category section appears only when allowed, preselected with the image's current
            // categories.
            if (AllowCategorization)
            {
                categorySelection.Categories = CategoryUtility.GetSelectableImageCategories();
                categorySelection.SelectedCategories = CategoryUtility.GetImageCategories(image);
            	categorySelection.DataBind();
                placeHolderCategory.Visible = true;
            }

            labelName.Text = Translations.NameLabel;
            labelCategory.Text = Translations.CategoryLabel;

            hyperLinkBack.Text = Translations.BackLinkButtonText;
            hyperLinkBack.NavigateUrl = image.GetUrl();
            linkButtonSave.Text = Translations.SubmitLinkButtonText;

            requiredFieldValidatorName.Text = Translations.RequiredNameText;
        }

        private void MakeConfirmable(LinkButton linkButton)
        {
            linkButton.CssClass += " confirmable";
            linkButton.Attributes["rel"] = Translations.Confirm;
        }

        /// <summary>
        /// Handles the Click event of the linkButtonRemove control.
        /// The current image is veryfied against the image recieved from querystring.
        /// If the image exists it will be removed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void linkButtonRemove_Click(object sender, EventArgs e)
        {
            // The right is checked again on the postback instead of relying on the button having
            // been shown.
            if (!SecurityManager.Instance.CanRemoveImage(CurrentUser, Image))
            {
                return;
            }
            // The list URL is computed from the image before it is removed.
            var redirectUrl = GetImageListUrl(Image);

            ImageGalleryHandler.Instance.RemoveImage(Image);
            Response.Redirect(redirectUrl);
        }

        /// <summary>
        /// Handles the Click event of the linkButtonSave control.
        /// The image is updated with new values.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void linkButtonSave_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
            {
                return;
            }

            // Edits are made on the result of Clone(), and that result is what UpdateImage
            // receives.
            var image = (Image)Image.Clone();

            image.Header = textBoxName.Text;

            if (AllowCategorization)
            {
                var imageCategories = categorySelection.SelectedCategories;
                // Swaps the image's current image categories for the selection.
                image.Categories.Replace(CategoryUtility.GetImageCategories(image), imageCategories);
            }
            ImageGalleryHandler.Instance.UpdateImage(image);
            
            Response.Redirect(image.GetUrl());
        }

        private string GetImageListUrl(Image image)
        {
            // Images owned by a club go back to the club's gallery, and all others go to the
            // configured images page.
            var clubOwner = ClubContextManager.Instance.GetClubOwner(image);

            if (clubOwner != null)
            {
                return clubOwner.GetClubGalleryUrl();
            }

            return Settings.ImagesPage.GetUrl(false, false);
        }
    }
}
