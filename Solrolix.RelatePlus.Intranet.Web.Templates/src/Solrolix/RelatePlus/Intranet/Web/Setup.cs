/*
 * Runs the first-time setup of the intranet's community data and records when it has finished.
 * SetupIsCompleted reads a stored flag. SetupTemplateData signs in a community administrator
 * through a forms cookie, opens a database transaction and runs five steps in a fixed order:
 * global containers, their permissions, custom attributes, editor settings and document folder
 * access. The container step stores the new gallery, calendar and forum room in the settings
 * provider, and the permission step reads them back from there, so it must run second. Any
 * exception rolls back and rethrows, and the forms sign-in is undone in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Common.Data;
using EPiServer.Community;
using EPiServer.Community.Blog;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using System.Web.Hosting;
using Solrolix.RelatePlus.Intranet.Documents;
using EPiServer.Web.Hosting;
using EPiServer.Security;
using EPiServer.Common.Attributes;
using EPiServer.Community.ImageGallery.Security;
using EPiServer.Community.MyPage;
using EPiServer.Community.ImageGallery;
using EPiServer.Editor.TinyMCE;
using EPiServer.Core.PropertySettings;

namespace Solrolix.RelatePlus.Intranet.Web
{
	public class Setup
	{
		public bool SetupIsCompleted()
		{
			ISettings settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);

			// Missing settings mean setup cannot have run, so the flag isn't consulted.
			if (settings == null)
				return false;

			bool setupCompleted = false;
			// TryParse leaves false for a missing or unparseable value and ignores case, so "True"
			// and "true" both give true.
			bool.TryParse(EPiServer.Common.Settings.GetSetting("SetupCompleted"), out setupCompleted);

			return setupCompleted;
		}

		/// <summary>
		/// Create global containers
		/// </summary>
		public void SetupTemplateData()
		{
			// EPiServer Framework can't use the user object given anymore and requires a forms login
			IGroup adminGroup = SecurityManager.Instance.GetCommunityAdminGroup();
			// First throws when the admin group has no users, which happens before any transaction
			// is opened.
			IUser admin = adminGroup.Users.First();
			FormsAuthentication.SetAuthCookie(admin.UserName, false);

			try
			{
				DatabaseHandler.Instance.BeginTransaction();

				// SetupPermissions reads the gallery, calendar and forum room stored here, so this
				// call must come first.
				SetupGlobalContainers();
				SetupPermissions();
				SetupAttributes();
				SetupEditorSettings();
				SetupFileAccess();

				// All data is set
				// Could be done more fine grained
				EPiServer.Common.Settings.SetSetting("SetupCompleted", bool.TrueString);

				DatabaseHandler.Instance.Commit();
			}
			catch
			{
				DatabaseHandler.Instance.Rollback();
				// The original exception is rethrown after the rollback, so callers still see the
				// failure.
				throw;
			}
			finally
			{
				// The forms sign-in is removed whether setup succeeded or failed.
				FormsAuthentication.SignOut();
			}
		}

		private void SetupGlobalContainers()
		{
			ISettingsProvider provider = SettingsProviderFactory.GetSettingsProvider();
			ISettings settings = provider.GetSettings(true);

			// Intranet global gallery
			ImageGallery newImagesGallery = new ImageGallery("Global gallery", null, null);
            // Default admin mode
            newImagesGallery = ImageGalleryHandler.Instance.AddImageGallery(newImagesGallery);
			// The handler's returned instance is the one kept in the settings, not the object
			// created above.
			settings.GlobalImageGallery = newImagesGallery;

			// Intranet global calendar
			Calendar newCalendar = new Calendar("Global calendar");
            // Default admin mode
            newCalendar = CalendarHandler.Instance.AddCalendar(newCalendar);
			// As with the gallery, the stored calendar is the instance returned by the handler.
			settings.GlobalCalendar = newCalendar;

			// Intranet global forum
			EPiServer.Community.Forum.Forum newForum = new EPiServer.Community.Forum.Forum("Site forum");
            // Default admin mode
            newForum = ForumHandler.Instance.AddForum(newForum);

			// Intranet global forum room
			EPiServer.Community.Forum.RoomBase newForumRoom = new EPiServer.Community.Forum.Room(newForum, "Global forum room", String.Empty, null);
            // Default admin mode
			newForumRoom = ForumHandler.Instance.AddRoom(newForumRoom);
			// The forum itself isn't kept in the settings; only its room is. The room is built
			// from the forum returned by AddForum, so the forum must be added first.
			settings.GlobalForumRoom = newForumRoom;

			// Update
			provider.StoreSettings(settings);
		}

		private void SetupPermissions()
		{
			IGroup communityMemberGroup = SecurityManager.Instance.GetCommunityMemberGroup();
			IGroup communityModeratorGroup = SecurityManager.Instance.GetCommunityModeratorsGroup();
			IGroup communityAdminGroup = SecurityManager.Instance.GetCommunityAdminGroup();

			FrameworkEntityAccessRights readAccess = new FrameworkEntityAccessRights();
			readAccess.Read = true;

            // Calendar
			ISettings settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
            Calendar calendar = settings.GlobalCalendar;
			EPiServer.Community.Calendar.Security.CalendarAccessRights calendarAccess = new EPiServer.Community.Calendar.Security.CalendarAccessRights();
			calendarAccess.Read = true;
			calendarAccess.CreateEvent = true;
			calendarAccess.ReadEvent = true;
			calendarAccess.Categorize = true;
            calendarAccess.Comment = true;

			// Members can only read. Admins and moderators also create and read events, categorize
			// and comment.
			EntitySecurityHandler.Instance.SetAccessRights(calendar, communityMemberGroup, readAccess);
			EntitySecurityHandler.Instance.SetAccessRights(calendar, communityAdminGroup, calendarAccess);
			EntitySecurityHandler.Instance.SetAccessRights(calendar, communityModeratorGroup, calendarAccess);

            // Gallery
            ImageGallery gallery = settings.GlobalImageGallery;
            ImageGalleryAccessRights galleryAccess = new ImageGalleryAccessRights();
            galleryAccess.Upload = true;
            galleryAccess.Categorize = true;
            galleryAccess.Comment = true;
            galleryAccess.Read = true;

            // Members can only read. Admins and moderators can also upload, categorize and
            // comment.
            EntitySecurityHandler.Instance.SetAccessRights(gallery, communityMemberGroup, readAccess);
            EntitySecurityHandler.Instance.SetAccessRights(gallery, communityAdminGroup, galleryAccess);
            EntitySecurityHandler.Instance.SetAccessRights(gallery, communityModeratorGroup, galleryAccess);

			// Forum
            EPiServer.Community.Forum.RoomBase roomForum = settings.GlobalForumRoom;
            EPiServer.Community.Forum.Security.RoomAccessRights roomAccessRights = new EPiServer.Community.Forum.Security.RoomAccessRights();
            roomAccessRights.CreateTopic = true;
            roomAccessRights.Read = true;

            // Members can only read. Admins and moderators can also create topics.
            EntitySecurityHandler.Instance.SetAccessRights(roomForum, communityMemberGroup, readAccess);
            EntitySecurityHandler.Instance.SetAccessRights(roomForum, communityAdminGroup, roomAccessRights);
			EntitySecurityHandler.Instance.SetAccessRights(roomForum, communityModeratorGroup, roomAccessRights);
		}

		/// <summary>
		/// Setup attributes used by templates
		/// </summary>
		private void SetupAttributes()
		{
			// The calls below register 14 attributes: 8 on users, 3 on clubs, 1 on blogs and 2 on
			// groups. LinkContainerGuid is registered twice, once for users and once for groups.
			IAttribute attribute = new EPiServer.Common.Attributes.Attribute("InstantMessagingIdentifier", typeof(IUser), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("LinkContainerGuid", typeof(IUser), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("PersonalFeedFilters", typeof(IUser), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("PhoneNumber1", typeof(IUser), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("PhoneNumber2", typeof(IUser), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("WantNotificationEmail", typeof(IUser), typeof(bool));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("StatusMessageBlog", typeof(IUser), typeof(Blog));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("TemporaryUploadImageGallery", typeof(IUser), typeof(ImageGallery));
			AttributeHandler.Instance.AddAttribute(attribute);

            attribute = new EPiServer.Common.Attributes.Attribute("DisplayPageGuid", typeof(Club), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("DocumentsPageGuid", typeof(Club), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("EditorialPageGuid", typeof(Club), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("IsStatusMessageBlog", typeof(Blog), typeof(bool));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("MandatoryFeedFilters", typeof(IGroup), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);

			attribute = new EPiServer.Common.Attributes.Attribute("LinkContainerGuid", typeof(IGroup), typeof(string));
			AttributeHandler.Instance.AddAttribute(attribute);
		}

		private void SetupEditorSettings()
		{
			TinyMCESettings settings = new TinyMCESettings();
			settings.Width = 417;
			settings.Height = 100;

			ToolbarRow row1 = new ToolbarRow();
			
			// Rich text input content
			row1.Buttons = new List<string> { "bold", "italic", "underline", "link", "image" };
			settings.ToolbarRows.Add(row1);

			// The settings are saved globally under the name "SiteEditor", with one toolbar row of
			// five buttons and a 417 by 100 size.
			PropertySettingsWrapper wrapper = new PropertySettingsWrapper("SiteEditor", "Default onpage editor for Intranet templates", false, true, settings);

			PropertySettingsRepository repo = new PropertySettingsRepository();
			repo.SaveGlobal(wrapper);
		}

		private void SetupFileAccess()
		{
            // Set permissions on the global document container
            AccessControlEntry adminAce = new AccessControlEntry(SecurityManager.Instance.GetCommunityAdminGroup().Name, AccessLevel.FullAccess, SecurityEntityType.Role);
            AccessControlEntry moderatorAce = new AccessControlEntry(SecurityManager.Instance.GetCommunityModeratorsGroup().Name, AccessLevel.FullAccess, SecurityEntityType.Role);
            AccessControlEntry memberAce = new AccessControlEntry(SecurityManager.Instance.GetCommunityMemberGroup().Name, AccessLevel.Read, SecurityEntityType.Role);

            VersioningDirectory directory = DocumentManager.Instance.GetGlobalDocumentsRoot(true);
            // Clearing first makes the folder carry exactly these three entries: full access for
            // admins and moderators, and read access for members.
            directory.ACL.Clear();
            directory.ACL.Add(adminAce);
            directory.ACL.Add(moderatorAce);
            directory.ACL.Add(memberAce);
            // Without Save, the entries added above are not stored.
            directory.ACL.Save();
		}
	}
}
