/*
 * List control that binds its Items to listViewImages and renders each image as a linked
 * thumbnail. ItemCreated puts the translated no-images text into the empty template. ItemDataBound
 * fills the link, thumbnail URL and alternate text for each row, and hides rows whose data item is
 * not a gallery image.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Images
{
    public partial class ImagesList : ListControlBase<GeneralImageGlobalization>
    {

        public override void DataBind()
        {
            listViewImages.DataSource = this.Items;
            listViewImages.DataBind();
        }

        protected void listViewImages_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                Literal literalBlankState = (Literal)e.Item.FindControl("literalBlankState");
                literalBlankState.Text = Translations.ImageListNoImages;
            }
        }

        protected void listViewImages_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // The as cast yields null for any item that is not a community gallery image, and such
            // rows are hidden rather than failing on the lookups below.
            EPiServer.Community.ImageGallery.Image image = e.Item.DataItem as EPiServer.Community.ImageGallery.Image;
            if (image == null)
            {

                e.Item.Visible = false;
                return;
            }

            var hyperLink = (HyperLink)e.Item.FindControl("hyperLinkImages");
            // The image control is searched for inside the hyperlink, so the item template must
            // nest imageImage within hyperLinkImages.
            var imageFile = (System.Web.UI.WebControls.Image)hyperLink.FindControl("imageImage");

            hyperLink.NavigateUrl = image.GetUrl();
            // Every thumbnail is requested at the fixed photo-listing width and height with
            // reduce-and-crop, so the tiles share one size.
            Thumbnail thumbnail = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.PhotoListingThumbnail.Width, ImageSizes.PhotoListingThumbnail.Height, ThumbnailFormat.ReduceAndCrop);
            imageFile.ImageUrl = thumbnail.GetUrl();
            imageFile.AlternateText = image.Header.ToFormattedToolTip();
        }
    }
}
