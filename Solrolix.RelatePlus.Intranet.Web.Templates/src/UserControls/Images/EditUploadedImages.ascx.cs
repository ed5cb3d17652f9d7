/*
 * Edit step for uploaded images. It lists the normal-status images of one gallery, oldest first,
 * and lets the user rename, delete and, when enabled, categorize each one. Save passes each row to
 * ImageManager with a target gallery. The gallery to edit, the target gallery, the categorization
 * flag and the preselected category are kept in view state as IDs or values. The entities are
 * fetched again on every read. Deleting rebinds the list, or returns to ReturnUrl once the gallery
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Sorting;
using EPiServer.Community.ImageGallery;
using Image = EPiServer.Community.ImageGallery.Image;
using ImageSizes = Solrolix.RelatePlus.Intranet.Utilities.Community.ImageSizes;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    public class EditUploadedImages : RelatePlusUserControlBase<EditUploadedImagesGlobalization>
    {
        protected ListView listViewEditImages;
        protected HyperLink hyperLinkBack;
        protected LinkButton linkButtonSave;

        public override void DataBind()
        {
            // Rebinding on postback would overwrite the names and categories the user typed before
            // Save reads them.
            if (IsPostBack) return;

            InitList();
            hyperLinkBack.Visible = true;
            hyperLinkBack.Text = Translations.BackLinkText;
            hyperLinkBack.NavigateUrl = ReturnUrl;
            linkButtonSave.Text = Translations.SubmitButtonText;
        }

        private void InitList()
        {
            listViewEditImages.DataSource = GetImages();
            listViewEditImages.DataBind();
        }

        private IEnumerable<Image> GetImages()
        {
            // With no gallery set, the data source is null and the list renders no rows.
            if (ImageGalleryToEdit == null) return null;

            var imageGalleries = new ImageGalleryCollection { ImageGalleryToEdit };
            var imageSortOrder = new ImageSortOrder(ImageSortField.Added, SortingDirection.Ascending);
            // Page 1 with a page size of int.MaxValue fetches every normal-status image in one
            // call, sorted by the time it was added, ascending.
            return ImageGalleryHandler.Instance.GetImages(imageGalleries, 1, int.MaxValue, EPiServer.Common.EntityStatus.Normal, imageSortOrder);
        }

        protected void listViewEditImages_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var dataItem = (ListViewDataItem)e.Item;
            var image = dataItem.DataItem as Image;
            if (image == null)
            {
                Visible = false;
                return;
            }

            var imageThumbnail = (System.Web.UI.WebControls.Image)dataItem.FindControl("imageThumbnail");
            var labelName = (Label)dataItem.FindControl("labelName");
            var textBoxName = (TextBox)dataItem.FindControl("textBoxName");
            var labelCategory = (Label)dataItem.FindControl("labelCategory");
            var requiredFieldValidatorName = (RequiredFieldValidator)dataItem.FindControl("requiredFieldValidatorName");
            var linkButtonDelete = (LinkButton)dataItem.FindControl("linkButtonDelete");
            var categorySelection = ((CategorySelection)e.Item.FindControl("categorySelection"));
            var placeHolderCategory = ((PlaceHolder)e.Item.FindControl("placeHolderCategory"));

            imageThumbnail.ImageUrl = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.ImagePreview.Width, ImageSizes.ImagePreview.Height).Url;
            imageThumbnail.AlternateText = image.Header.ToFormattedToolTip();

            // The category picker is filled and shown only when categorization is enabled.
            // Otherwise its placeholder keeps its markup visibility.
            if (AllowCategorization)
            {
                categorySelection.Categories = CategoryUtility.GetSelectableImageCategories();
                categorySelection.SelectedCategories = new List<ICategory>() { SelectedCategory };
                categorySelection.DataBind();
                placeHolderCategory.Visible = true;
            }

            labelName.Text = Translations.NameHeading;
            labelCategory.Text = Translations.CategoryHeading;

            textBoxName.Text = image.Header.ToFormatted();

            linkButtonDelete.Text = Translations.RemoveImageLinkbuttonText;
            // The image ID goes into the command argument as text and is parsed back in
            // linkButtonDelete_Command.
            linkButtonDelete.CommandArgument = image.ID.ToString();

            requiredFieldValidatorName.Text = Translations.RequiredNameText;
        }

        protected void linkButtonDelete_Command(object sender, CommandEventArgs e)
        {
            int imageID;
            // A non-numeric argument is ignored, and nothing is removed.
            if (!int.TryParse(e.CommandArgument.ToString(), out imageID))
                return;

            var image = ImageGalleryHandler.Instance.GetImage(imageID);
            ImageGalleryHandler.Instance.RemoveImage(image);

            // HasImagesToEdit reads the gallery again after the removal. When the count reaches
            // zero the user is sent back instead of seeing an empty list.
            if (!HasImagesToEdit)
            {
                Response.Redirect(ReturnUrl);
                return;
            }

            InitList();
        }

        private EPiServer.Common.Categories.CategoryCollection GetImageCategories()
        {
            var imageCategory = CategoryHandler.Instance.GetCategory(Settings.ImageCategoriesRootPath);
            return CategoryHandler.Instance.GetCategories(imageCategory);
        }

        protected void linkButtonSave_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid) return;

            // Each row is saved in turn, and the redirect happens only after every row is
            // processed.
            foreach (ListViewDataItem item in listViewEditImages.Items)
            {
                // The row's data key must hold the image ID as an int, because the cast throws for
                // any other type.
                var imageID = (int)listViewEditImages.DataKeys[item.DataItemIndex].Value;
                var image = ImageGalleryHandler.Instance.GetImage(imageID);

                var textBoxName = (TextBox)item.FindControl("textBoxName");

                // When categorization is off, null is passed as the categories to
                // SaveUploadedImage.
                IEnumerable<ICategory> selectedCategories = null;

                if (AllowCategorization)
                {
                    var categorySelection = ((CategorySelection)item.FindControl("categorySelection"));
                    selectedCategories = categorySelection.SelectedCategories;
                }

                var headerText = textBoxName.Text;

                ImageManager.Instance.SaveUploadedImage(image, selectedCategories, headerText, ToImageGallery);
            }

            Response.Redirect(ReturnUrl);
        }

        public ImageGallery ImageGalleryToEdit
        {
            get
            {
                // Only the gallery ID is kept in view state, and each read fetches the gallery
                // again.
                if (ViewState["ImageGalleryID"] == null)
                    return null;

                var id = (int)ViewState["ImageGalleryID"];
                return ImageGalleryHandler.Instance.GetImageGallery(id);
            }
            // The setter reads value.ID, so assigning null throws NullReferenceException.
            set { ViewState["ImageGalleryID"] = value.ID; }
        }

        public ImageGallery ToImageGallery
        {
            get
            {
                if (ViewState["ToImageGallery"] == null)
                    return null;

                var id = (int)ViewState["ToImageGallery"];
                return ImageGalleryHandler.Instance.GetImageGallery(id);
            }
            set { ViewState["ToImageGallery"] = value.ID; }
        }

        /// <summary>
        /// Indicates whether the Categorization feature should be available.
        /// </summary>
        public bool AllowCategorization
        {
            get
            {
                // Unboxing a missing entry throws. The flag must be set before DataBind or Save
                // reads it.
                return (bool)ViewState["AllowCategorization"];
            }
            set
            {
                ViewState["AllowCategorization"] = value;
            }
        }

        /// <summary>
        /// The Category that will be preselected on the CategorySelection control.
        /// </summary>
        public ICategory SelectedCategory
        {
            get
            {
                ICategory selectedCategory = null;
                // The "as int?" conversion gives null when no ID was stored, so the getter returns
                // null.
                int? selectedCategoryID = ViewState["SelectedCategoryID"] as int?;
                if (selectedCategoryID.HasValue)
                    selectedCategory = CategoryHandler.Instance.GetCategory(selectedCategoryID.Value);
                return selectedCategory;
            }
            set
            {
                // Assigning null leaves any earlier stored category in place.
                if (value != null)
                    ViewState["SelectedCategoryID"] = value.ID;
            }
        }

        public bool HasImagesToEdit
        {
            get
            {
                // Needs ImageGalleryToEdit to be set. A null gallery throws NullReferenceException
                // here.
                return ImageGalleryToEdit.NumOfImagesTotal > 0;
            }
        }

        public string ReturnUrl
        {
            get
            {
                // Builds the current URL without its "step" parameter. For example,
                // /images/?gallery=3&step=2 becomes /images/?gallery=3.
                var returnUrl = new EPiServer.UrlBuilder(Request.RawUrl);
                returnUrl.QueryCollection.Remove("step");
                return returnUrl.ToString();
            }
        }
    }
}
