/*
 * Tests image rules directly against the community handlers, without going through pages. The
 * first test covers which images the filtering manager lists for a member, by status, gallery and
 * club membership. The second covers what saving an uploaded image does to its categories, header,
 * status, gallery and access rights, and whether it raises the upload event. The constructor
 * initializes the site so that settings, categories such as Events/ and the handlers are ready.
 * AddImage is the shared helper that creates each stored image.
 */
using System.IO;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Images;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class ImageRulesTests
    {
        public ImageRulesTests()
        {
            TestHost.InitializeSite();
        }

        /// <summary>
        /// Builds a one-byte image named photo.png with the given author and status, attaches the
        /// categories before it is stored, and returns the stored image, whose ID the tests compare
        /// against.
        /// </summary>
        private static Image AddImage(ImageGallery gallery, IUser author, EntityStatus status, params ICategory[] categories)
        {
            var image = new Image(gallery, "photo.png", null, new UserAuthor(author), new MemoryStream(new byte[] { 1 })) { Status = status };
            image.Categories.AddRange(categories);
            return ImageGalleryHandler.Instance.AddImage(image);
        }

        [Fact]
        public void ListedImagesArePublishedOnesOfTheGlobalGalleryAndMyClubs()
        {
            var provider = SettingsProviderFactory.GetSettingsProvider();
            // GetSettings(true) returns a writable copy. The global gallery has to be stored
            // through StoreSettings before the filtering manager can use it.
            var writable = provider.GetSettings(true);
            writable.GlobalImageGallery = ImageGalleryHandler.Instance.AddImageGallery(new ImageGallery("Global", null, null));
            provider.StoreSettings(writable);
            var member = TestHost.AddUser("viewer");
            var mine = ClubHandler.Instance.AddClub(new Club("Mine", "Mine", new UserAuthor(member)));
            ClubHandler.Instance.AddMembership(new Membership(member, mine));
            // The viewer never joins this club, so its published image must be left out of the
            // viewer's list.
            var other = ClubHandler.Instance.AddClub(new Club("Other", "Other", null));

            var global = AddImage(writable.GlobalImageGallery, member, EntityStatus.Published);
            // This image is in the global gallery but is not published, so it must not be listed.
            var waiting = AddImage(writable.GlobalImageGallery, member, EntityStatus.AwaitingActivation);
            var club = AddImage(mine.ImageGallery, member, EntityStatus.Published);
            var otherClub = AddImage(other.ImageGallery, member, EntityStatus.Published);

            int total;
            var manager = new ImageFilteringManager();
            // A null filter gives the unfiltered list for this member. Page 1 with 100 items per
            // page is large enough to hold all four images.
            var all = manager.GetFilteredItems(null, member, 1, 100, out total).Cast<Image>().Select(i => i.ID).ToList();
            Assert.Contains(global.ID, all);
            Assert.Contains(club.ID, all);
            Assert.DoesNotContain(waiting.ID, all);
            Assert.DoesNotContain(otherClub.ID, all);
            // The club filter narrows the list to that club's gallery, so only the club image is
            // left.
            Assert.Equal(new[] { club.ID }, manager.GetFilteredItems(new ClubFilter(mine), member, 1, 100, out total).Cast<Image>().Select(i => i.ID));
        }

        [Fact]
        public void SavingAnUploadReplacesOnlyItsImageCategoriesPublishesAndSecuresIt()
        {
            // These rule categories are created if they are absent. Events/ is fetched without
            // this step, so it must already exist after site initialization.
            CategoryUtility.AssertCategoryExists("Images/Rules/Office/");
            CategoryUtility.AssertCategoryExists("Images/Rules/Parties/");
            var events = CategoryHandler.Instance.GetCategory("Events/");
            var office = CategoryHandler.Instance.GetCategory("Images/Rules/Office/");
            var parties = CategoryHandler.Instance.GetCategory("Images/Rules/Parties/");
            var author = TestHost.AddUser("uploader");
            var target = ImageGalleryHandler.Instance.AddImageGallery(new ImageGallery("Target", null, null));
            // The upload starts in the author's temporary upload gallery, awaiting activation,
            // with one category outside the rule categories (Events) and one inside them (Office).
            var upload = AddImage(ImageUtility.GetTemporaryUploadImageGallery(author), author, EntityStatus.AwaitingActivation, events, office);

            Image raised = null;
            // The handler records the image passed with the ImageUploaded event. It is removed in
            // the finally block so that the static event keeps no handler after this test, even if
            // saving throws.
            EPiServerCommonEventHandler handler = (sender, e) => raised = (Image)e.Object;
            ImageManager.ImageUploaded += handler;
            try
            {
                ImageManager.Instance.SaveUploadedImage(upload, new[] { parties }, "Kick-off", target);
            }
            finally
            {
                ImageManager.ImageUploaded -= handler;
            }

            var saved = ImageGalleryHandler.Instance.GetImage(upload.ID);
            Assert.Equal(saved.ID, raised.ID);
            // The object passed to the save keeps its old status; the published state is seen only
            // on the image reloaded from the handler.
            Assert.Equal(EntityStatus.AwaitingActivation, upload.Status);
            Assert.Equal(new object[] { "Kick-off", EntityStatus.Published, target.ID }, new object[] { saved.Header, saved.Status, saved.ImageGallery.ID });
            // Events is kept and Office is replaced by Parties. Ordering by ID makes the check
            // independent of the order in which the handler returns the categories.
            Assert.Equal(new[] { events.ID, parties.ID }, saved.Categories.Select(c => c.ID).OrderBy(id => id));
            var reader = TestHost.AddUser("reader");
            // The author may edit the saved image, while another user may view it but not edit it.
            Assert.True(SecurityManager.Instance.CanEditImage(author, saved));
            Assert.True(SecurityManager.Instance.CanViewImage(reader, saved));
            Assert.False(SecurityManager.Instance.CanEditImage(reader, saved));

            // A second save with null categories and a null gallery leaves both as they were: two
            // categories remain and the image stays in the target gallery.
            ImageManager.Instance.SaveUploadedImage(saved, null, "Again", null);
            Assert.Equal(2, ImageGalleryHandler.Instance.GetImage(upload.ID).Categories.Count);
            Assert.Equal(target.ID, ImageGalleryHandler.Instance.GetImage(upload.ID).ImageGallery.ID);
        }
    }
}
