/*
 * Describes the site's editable settings: references to the pages that handle uploads, profiles,
 * images, blogs, events, forums and search, string root paths for category trees and file storage,
 * image upload limits, and shared community objects for images, calendar and forum. Every member
 * has a setter, so a writable copy from ISettingsProvider.GetSettings can be edited and passed
 * back to StoreSettings. The page-based provider casts this object to and from PageData, so
 * implementations used with it must be pages.
 */
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Framework.Settings
{
    /// <summary>
    /// Interface used to access settings for this site
    /// </summary>
    public interface ISettings
    {
        string HelloWorld { get; set; }
        PageReference ProtectedPagesStart { get; set; }
        PageReference UploadImageStep1 { get; set; }
        PageReference UploadImageStep2Page { get; set; }
        PageReference ImagePage { get; set; }
        PageReference ProfilePage { get; set; }
        PageReference ProfileBlogListPage { get; set; }
        PageReference EditProfilePage { get; set; }
        PageReference ImagesPage { get; set; }
        PageReference EditImagePage { get; set; }
        PageReference BlogEntryPage { get; set; }
        PageReference WriteBlogEntryPage { get; set; }
        PageReference EventEditEvent { get; set; }
        PageReference Events { get; set; }
        PageReference EventPage { get; set; }
        PageReference ForumListTopics { get; set; }
        PageReference ForumTopicPage { get; set; }
        PageReference EditForumTopicPage { get; set; }
        PageReference SearchPage { get; set; }
        PageReference SubscriptionUpdateEmailTemplate { get; set; }
        PageReference NewsFeedSettingsPage { get; set; }
        /// <summary>
        /// Unlike the page members, the gallery, the calendar and the forum room are held as
        /// community objects rather than as references or paths.
        /// </summary>
        EPiServer.Community.ImageGallery.ImageGallery GlobalImageGallery { get; set; }
        string ImageCategoriesRootPath { get; set; }
        string DocumentCategoriesRootPath { get; set; }
        string DocumentFilesRootPath { get; set; }
        string MemberTitleCategoriesRootPath { get; set; }
        string MemberOrganizationUnitCategoriesRootPath { get; set; }
        string ClubCategoriesRootPath { get; set; }
        string GlobalCategoriesRootPath { get; set; }
        string DownloadImageUrl { get; set; }
        int ImageMaxSizeMB { get; set; }
        EPiServer.Community.Calendar.Calendar GlobalCalendar { get; set; }
        /// <summary>
        /// Held as one string; this interface does not fix how several extensions are separated.
        /// </summary>
        string ImageAllowedExtensions { get; set; }
        string EventCategoriesRoot { get; set; }
        string ForumCategoriesRoot { get; set; }
        EPiServer.Community.Forum.RoomBase GlobalForumRoom { get; set; }
        string EditorialRootCategoriesRoot { get; set; }
        string CreatePageUrlFragment { get; set; }
    }
}
