/*
 * News feed item for a story about an added image. DataBind shows the item only if the story has a
 * valid Image attachment. It then sets the action text, a scaled-to-fill thumbnail and a link to
 * the image. GetActionText links the first actor and the image, and uses a separate translation
 * naming the club when the story has one.
 */
using System.Linq;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public class ImageAdded : NewsFeedListItemBase
    {
        protected System.Web.UI.WebControls.Literal literalAction;
        protected System.Web.UI.WebControls.HyperLink hyperLinkContent;
        protected System.Web.UI.WebControls.Image imageContent;

        private Image Image
        {
            // Each read queries the story's attachments again and takes the first Image, so the
            // property can be read several times per bind.
            get { return NewsFeedManager.Instance.GetAttachmentOfType<Image>(Story).FirstOrDefault(); }
        }

        public override void DataBind()
        {
            if (!IsValidStory<Image>())
            {
                Visible = false;
                return;
            }

            Visible = true;

            var image = Image;

            literalAction.Text = GetActionText();
            imageContent.ImageUrl = ImageGalleryHandler.Instance.GetThumbnail(image, ImageSizes.PhotoListingThumbnail.Width, ImageSizes.PhotoListingThumbnail.Height, ThumbnailFormat.ScaleToFill).GetUrl();
            hyperLinkContent.NavigateUrl = image.GetUrl();
        }

        public string GetActionText()
        {
            // This check is repeated so that GetActionText can also be called on its own without
            // DataBind.
            if (!IsValidStory<Image>()) return null;

            var actorLink = GetActorLink(Story.Actors.First());
            var addedImageLink = BuildLink(Image, Image.Header, true);

            string result;
            // ImageAdded fills two format arguments. ImageAddedInClub adds the club link as a
            // third.
            if (Club == null)
            {
                result = string.Format(Translations.ImageAdded, actorLink, addedImageLink);
            }
            else
            {
                result = string.Format(Translations.ImageAddedInClub, actorLink, addedImageLink, BuildLink(Club, Club.Header));
            }
            return result;
        }
    }
}
