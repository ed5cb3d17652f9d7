using System.IO;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.MyPage;

namespace Solrolix.RelatePlus.Intranet.Utilities.Community
{
    /// <summary>
    /// Image uploads by members: the gallery where a member's uploads wait until they are named
    /// and moved, and the member's profile portrait.
    /// </summary>
    public static class ImageUtility
    {
        /// <summary>
        /// The IUser attribute that holds the member's upload gallery (registered by Setup).
        /// </summary>
        private const string TemporaryUploadImageGalleryAttribute = "TemporaryUploadImageGallery";

        /// <summary>
        /// Creates the gallery on first use and stores it on the user, through a clone that is
        /// saved, so the user passed in is left unchanged.
        /// </summary>
        public static ImageGallery GetTemporaryUploadImageGallery(IUser user)
        {
            var gallery = user.GetAttributeValue<ImageGallery>(TemporaryUploadImageGalleryAttribute);
            // Read again by ID, so the count of images is current and a removed gallery is
            // replaced.
            if (gallery != null)
            {
                gallery = ImageGalleryHandler.Instance.GetImageGallery(gallery.ID);
            }

            if (gallery == null)
            {
                gallery = new ImageGallery("Uploads of " + user.UserName, null, null);
                gallery = ImageGalleryHandler.Instance.AddImageGallery(gallery);

                var userClone = (IUser)user.Clone();
                userClone.SetAttributeValue(TemporaryUploadImageGalleryAttribute, gallery);
                CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(userClone);
            }

            return gallery;
        }

        /// <summary>
        /// Removes the images still waiting in the member's upload gallery; the gallery itself is
        /// kept for the next upload.
        /// </summary>
        public static void ClearTemporaryUploadImageGallery(IUser user)
        {
            if (user == null)
            {
                return;
            }

            var galleries = new ImageGalleryCollection { GetTemporaryUploadImageGallery(user) };
            // Uploads wait as AwaitingActivation; Normal is the status the edit step lists them by.
            foreach (var status in new[] { EntityStatus.Normal, EntityStatus.AwaitingActivation })
            {
                foreach (var image in ImageGalleryHandler.Instance.GetImages(galleries, 1, int.MaxValue, status).ToList())
                {
                    ImageGalleryHandler.Instance.RemoveImage(image);
                }
            }
        }

        /// <summary>
        /// Makes the uploaded file the member's portrait: a published image owned by the member's
        /// MyPage in the "Portrait" context, which MyPage.Portrait reads and search and the news
        /// feed leave out. The previous portrait is removed.
        /// </summary>
        public static void UploadProfileImage(IUser user, string fileName, Stream content)
        {
            MyPage myPage = MyPageHandler.Instance.GetMyPage(user);
            Image previousPortrait = myPage.Portrait;

            var portrait = new Image(null, fileName, null, new UserAuthor(user), content);
            portrait.Status = EntityStatus.Published;
            portrait.OwnedBy.Entity = myPage;
            portrait.OwnedBy.Context = "Portrait";
            ImageGalleryHandler.Instance.AddImage(portrait);

            if (previousPortrait != null)
            {
                ImageGalleryHandler.Instance.RemoveImage(previousPortrait);
            }
        }
    }
}
