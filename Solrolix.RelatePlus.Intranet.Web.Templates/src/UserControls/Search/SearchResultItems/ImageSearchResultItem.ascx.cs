/*
 * Search result row for an image. It links a thumbnail and the title to the image and passes one
 * meta attribute, the author's display name, to SearchItemMetaAttributes. When the item is not an
 * Image, nothing is bound, and base.DataBind is skipped.
 */
using System.Collections.Generic;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Common;
using EPiServer.Community.Forum;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public class ImageSearchResultItem : SearchResultItemBase
    {
        protected System.Web.UI.WebControls.HyperLink hyperLinkImageThumbnail;
        protected System.Web.UI.WebControls.Image imageThumbnail;
        protected System.Web.UI.WebControls.HyperLink hyperLinkTitle;
        protected SearchItemMetaAttributes searchItemMetaAttributes;

        public override void DataBind()
        {
            var image = Item as Image;
            if (image == null) return;

            hyperLinkImageThumbnail.NavigateUrl = image.GetUrl();
            hyperLinkImageThumbnail.ImageUrl = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.PhotoThumbnail.Width, ImageSizes.PhotoThumbnail.Height).GetUrl();
            hyperLinkTitle.Text = image.Header.ToFormatted();
            hyperLinkTitle.NavigateUrl = image.GetUrl();

            searchItemMetaAttributes.Attributes = GetImageAttributes(image);
            searchItemMetaAttributes.DataBind();

            base.DataBind();
        }

        private Dictionary<string, string> GetImageAttributes(Image image)
        {
            // The keys are used as labels. Only "User:" is added, so the meta control receives one
            // entry.
            var attributes = new Dictionary<string, string>();
            // Only a UserAuthor carries a user. Any other author type leaves user null, and the
            // author's own Name is used instead.
            var userAuthor = image.Author as UserAuthor;
            var user = userAuthor != null ? userAuthor.User : null;

            // An author who is not a user is shown by name.
            attributes.Add("User:", (user != null ? user.GetDisplayName(true) : image.Author.Name).ToFormatted());
            
            return attributes;
        }
    }
}
