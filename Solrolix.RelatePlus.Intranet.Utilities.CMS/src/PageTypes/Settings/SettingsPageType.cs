/*
 * Declares the site-wide settings page as a PageTypeBuilder page type that also serves as
 * ISettings, with every value stored as a page property shared across languages. Page links sit on
 * the page links tab. Category root paths, upload limits and other strings sit on the site
 * settings tab. Three entity properties at the end wrap the stored gallery, calendar and forum
 * room IDs. Their getters resolve an ID to a community entity through the shared GetEntity helper,
 * and their setters write back the entity's ID, or 0 for null.
 */
using System;
using System.Collections.Generic;
using PageTypeBuilder;
using EPiServer;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.SpecializedProperties;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Editorial;
using System.Web;
using EPiServer.Common.Data;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Settings
{
    /// <summary>
    /// Hidden from edit mode and allows no child page types, so the settings page is set up by hand
    /// and stays a leaf holding site-wide values.
    /// </summary>
    [PageTypeAttribute(
    Name = "Settings Page",
    Description = "Used to store settings as property on a specialized page",
    Filename = "~/Templates/Pages/SystemPages/SettingsPage.aspx",
    AvailableInEditMode = false,
    AvailablePageTypes = new Type[] { },
    DefaultPageName = "Settings",
    DefaultSortIndex = 0,
    DefaultVisibleInMenu = false)]
    public class SettingsPageType : PageTypeBase, ISettings
    {
        private EPiServer.Community.ImageGallery.ImageGallery _globalImageGallery;
        private EPiServer.Community.Calendar.Calendar _globalCalendar;
        private EPiServer.Community.Forum.RoomBase _globalRoom;

        // UniqueValuePerLanguage false keeps each link shared across all language versions, so
        // every language resolves to the same target page.
        [PageTypeProperty(
            EditCaption = "Protected Pages Start",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ProtectedPagesStart { get; set; }

        // Required, so an editor must fill it in before the settings page can be saved. The
        // caption makes it the first step of adding an image; UploadImageStep2Page below is the
        // second.
        [PageTypeProperty(
            EditCaption = "Images - Add Image",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference UploadImageStep1 { get; set; }

        // Unlike the other links, this name ends in Page, so code reading the second upload step
        // must use UploadImageStep2Page.
        [PageTypeProperty(
           EditCaption = "Images - Upload Image step 2",
           Tab = typeof(PageLinksTab),
           Required = true,
           UniqueValuePerLanguage = false)]
        public virtual PageReference UploadImageStep2Page { get; set; }

        // The caption points at the page that shows one image. ImagesPage further down is the
        // separate link to the image listing.
        [PageTypeProperty(
            EditCaption = "Images - Single Image",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ImagePage { get; set; }

        // The profile links are required like the image links, so readers can use them without an
        // empty-reference check on a properly saved settings page.
        [PageTypeProperty(
            EditCaption = "Profile - Profile Page",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ProfilePage { get; set; }

        [PageTypeProperty(
            EditCaption = "Profile - Edit Profile Page",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference EditProfilePage { get; set; }

        [PageTypeProperty(
            EditCaption = "Profile - Blog list page",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ProfileBlogListPage { get; set; }

        // Although it is listed after the single-image and profile links, edit mode groups this
        // link on the page links tab with all the other PageReference properties.
        [PageTypeProperty(
            EditCaption = "Images",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference ImagesPage { get; set; }

        [PageTypeProperty(
            EditCaption = "Images - Edit Image",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference EditImagePage { get; set; }

        // Two blog links are kept apart: this one for showing an entry and WriteBlogEntryPage for
        // writing one. Both are required.
        [PageTypeProperty(
            EditCaption = "Profile Blog - Blog entry",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference BlogEntryPage { get; set; }

        [PageTypeProperty(
            EditCaption = "Profile Blog - Write new blog entry",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference WriteBlogEntryPage { get; set; }

        // The three event links cover editing, listing and showing one event, and all of them are
        // required.
        [PageTypeProperty(
            EditCaption = "Event - Edit event",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference EventEditEvent { get; set; }

        // The property is named Events even though its caption says it lists events, so readers
        // must use Events.
        [PageTypeProperty(
            EditCaption = "Event - List event",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference Events { get; set; }

        [PageTypeProperty(
            EditCaption = "Event - One event",
            Tab = typeof(PageLinksTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual PageReference EventPage { get; set; }

        // Unlike the links above, the forum, search, e-mail and news feed links are not required,
        // so code reading them must handle an empty reference.
        [PageTypeProperty(
            EditCaption = "Forum - List topics",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference ForumListTopics { get; set; }

        // Optional, so it can be an empty PageReference; callers should test it with
        // PageReference.IsNullOrEmpty before loading the page.
        [PageTypeProperty(
            EditCaption = "Forum - One topic",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference ForumTopicPage { get; set; }

        [PageTypeProperty(
            EditCaption = "Forum - Edit topic",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference EditForumTopicPage { get; set; }

        // Optional like the forum links; a site without a search page leaves it empty.
        [PageTypeProperty(
            EditCaption = "Search",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference SearchPage { get; set; }

        [PageTypeProperty(
            EditCaption = "E-mail template Subscription update",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference SubscriptionUpdateEmailTemplate { get; set; }

        // The last of the optional links. It stays on the page links tab even though it points at
        // a settings page.
        [PageTypeProperty(                          
            EditCaption = "News Feed Settings page",
            Tab = typeof(PageLinksTab),
            UniqueValuePerLanguage = false)]
        public virtual PageReference NewsFeedSettingsPage { get; set; }
                
        #region Attributes
        // Required with a default value, so a new settings page saves without an editor typing
        // anything here.
        [PageTypeProperty(
            EditCaption = "Hello World",
            HelpText = "Used for testing",
            Type = typeof(PropertyString),
            Tab = typeof(SiteSettingsTab),
            DefaultValue = "Hello World!",
            DisplayInEditMode = true,
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual string HelloWorld { get; set; }

        
        // Not required, so this may be empty when read.
        [PageTypeProperty(
            EditCaption = "Download image handler url",
            Type = typeof(PropertyString),
            Tab = typeof(SiteSettingsTab),
            UniqueValuePerLanguage = false)]
        public virtual string DownloadImageUrl { get; set; }


        // Only the global, forum and editorial roots are required; the other category roots may be
        // empty.
        [PageTypeProperty(
            EditCaption = "Global Categories Root Path",
            Tab = typeof(SiteSettingsTab),
            Type = typeof(PropertyString),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual string GlobalCategoriesRootPath { get; set; }

        // The category root settings are plain strings holding a category path, not category
        // objects. Callers must resolve the path themselves, and must handle an empty string for
        // the optional ones.
        [PageTypeProperty(
            EditCaption = "Club Categories Root Path",
            Tab = typeof(SiteSettingsTab),
            Type = typeof(PropertyString),
            UniqueValuePerLanguage = false)]
        public virtual string ClubCategoriesRootPath { get; set; }

        [PageTypeProperty(
            EditCaption = "Image Categories Root Path",
            Tab = typeof(SiteSettingsTab),
            Type = typeof(PropertyString),
            UniqueValuePerLanguage = false)]
        public virtual string ImageCategoriesRootPath { get; set; }

    
        // Optional; when empty, no root for member titles is configured.
        [PageTypeProperty(
            EditCaption = "Member Title Categories Root Path",
            Tab = typeof(SiteSettingsTab),
            Type = typeof(PropertyString),
            UniqueValuePerLanguage = false)]
        public virtual string MemberTitleCategoriesRootPath { get; set; }

        [PageTypeProperty(
           EditCaption = "Member Organization Unit Categories Root Path",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           UniqueValuePerLanguage = false)]
        public virtual string MemberOrganizationUnitCategoriesRootPath { get; set; }

        // Optional, like the other document and member roots; only the global, forum and editorial
        // roots must be set.
        [PageTypeProperty(
           EditCaption = "Document Categories Root Path",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           UniqueValuePerLanguage = false)]
        public virtual string DocumentCategoriesRootPath { get; set; }

        // The property name drops the Path suffix that its caption and sibling properties carry,
        // so readers must use EventCategoriesRoot.
        [PageTypeProperty(
           EditCaption = "Event Categories Root Path",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           UniqueValuePerLanguage = false)]
        public virtual string EventCategoriesRoot { get; set; }

        // A path for document files rather than categories. It is an optional string, so it may be
        // empty when read.
        [PageTypeProperty(
           EditCaption = "Document Files Root Path",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           UniqueValuePerLanguage = false)]
        public virtual string DocumentFilesRootPath { get; set; }

        // Stored as an int count of megabytes; 5 means a 5 MB limit, so byte checks need 5 * 1024
        // * 1024.
        [PageTypeProperty(
           EditCaption = "Uploaded image max size (in megabytes)",
           Tab = typeof(SiteSettingsTab),
           Required = true,
           UniqueValuePerLanguage = false)]
        public virtual int ImageMaxSizeMB { get; set; }

        // One comma-separated string, such as "jpg,png,gif", which readers split themselves.
        [PageTypeProperty(
           EditCaption = "Uploaded image allowed extension (comma-separated values)",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           Required = true,
           UniqueValuePerLanguage = false)]
        public virtual string ImageAllowedExtensions { get; set; }

        // Required, along with the global and editorial roots, so forum code can count on a
        // non-empty value after a valid save.
        [PageTypeProperty(
           EditCaption = "Forum Categories Root Path",
           Tab = typeof(SiteSettingsTab),
           Type = typeof(PropertyString),
           Required = true,
           UniqueValuePerLanguage = false)]
        public virtual string ForumCategoriesRoot { get; set; }

        // Required as well. The name EditorialRootCategoriesRoot is used as it stands by code that
        // reads it.
        [PageTypeProperty(
          EditCaption = "Editorial Root Categories Root Path",
          Tab = typeof(SiteSettingsTab),
          Type = typeof(PropertyString),
          Required = true,
          UniqueValuePerLanguage = false)]
        public virtual string EditorialRootCategoriesRoot { get; set; }


        // Required and shared across languages, so every language version uses the same fragment.
        [PageTypeProperty(
            EditCaption = "Create Page Url fragment",           
            Type = typeof(PropertyString),
            Tab = typeof(SiteSettingsTab),
            Required = true,
            UniqueValuePerLanguage = false)]
        public virtual string CreatePageUrlFragment { get; set; }

        // The shared gallery, calendar and forum room are stored by their IDs; 0 when not yet created.
        [PageTypeProperty(EditCaption = "Global Image Gallery ID", Tab = typeof(SiteSettingsTab), Required = false, UniqueValuePerLanguage = false)]
        public virtual int GlobalImageGalleryID { get; set; }

        // Editors can set this number directly. GlobalCalendar reads and writes the same value, so
        // a change through either one shows in both.
        [PageTypeProperty(EditCaption = "Global Calendar ID", Tab = typeof(SiteSettingsTab), Required = false, UniqueValuePerLanguage = false)]
        public virtual int GlobalCalendarID { get; set; }

        // Holds the forum room's ID as an int, with 0 as the unset value. GlobalForumRoom converts
        // between this ID and the room itself.
        [PageTypeProperty(EditCaption = "Global Forum Room ID", Tab = typeof(SiteSettingsTab), Required = false, UniqueValuePerLanguage = false)]
        public virtual int GlobalForumRoomID { get; set; }
        #endregion

        // A typed view over GlobalImageGalleryID with no cached copy. Each read is a fresh
        // provider lookup, and each write changes only the stored number on this page object.
        public EPiServer.Community.ImageGallery.ImageGallery GlobalImageGallery
        {
            // An ID of 0 or below gives null without calling the provider. For example, an unset
            // GlobalImageGalleryID of 0 returns null.
            get { return GetEntity<EPiServer.Community.ImageGallery.ImageGallery>(GlobalImageGalleryID); }
            // Assigning null stores 0, which the getter turns back into null, so clearing
            // round-trips. A gallery whose ID is 12 stores 12.
            set { GlobalImageGalleryID = value != null ? value.ID : 0; }
        }

        public EPiServer.Community.Calendar.Calendar GlobalCalendar
        {
            // Uses the same lookup as the gallery, with Calendar as the type argument, so
            // GetEntity asks the provider registered for Calendar.
            get { return GetEntity<EPiServer.Community.Calendar.Calendar>(GlobalCalendarID); }
            // Storing the ID instead of the object means only the number is persisted with the
            // page.
            set { GlobalCalendarID = value != null ? value.ID : 0; }
        }

        // Typed as RoomBase, so GetEntity passes typeof(RoomBase) to the provider and casts to
        // RoomBase, whatever concrete room type is stored.
        public EPiServer.Community.Forum.RoomBase GlobalForumRoom
        {
            // A GlobalForumRoomID of 0 means no room has been set, and this returns null.
            get { return GetEntity<EPiServer.Community.Forum.RoomBase>(GlobalForumRoomID); }
            // Null maps to 0, which GetEntity treats as unset.
            set { GlobalForumRoomID = value != null ? value.ID : 0; }
        }

        // Shared by the three entity getters. The class constraint lets the result be cast with
        // as, which returns null instead of throwing when the provider returns an object that is
        // not a T.
        private static T GetEntity<T>(int id) where T : class
        {
            // The id > 0 check skips the provider for the default 0 and for negative values. For a
            // positive ID, the provider registered for T is looked up and asked for the instance
            // with that ID.
            return id > 0 ? EntityProviderHandler.Instance.GetEntityProvider(typeof(T)).GetEntityInstance(typeof(T), id) as T : null;
        }
    }
}
