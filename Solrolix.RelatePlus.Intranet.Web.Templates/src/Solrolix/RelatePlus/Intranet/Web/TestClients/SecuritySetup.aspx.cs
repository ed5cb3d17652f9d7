/*
 * On every load, this page grants access rights to three global community entities: the calendar,
 * the image gallery and the forum room, all read from the settings provider. It gives them to
 * three groups: community members, admins and moderators. Members get a read-only rights object
 * that is shared across all three entities. Admins and moderators share one richer rights object
 * per entity. The rights are written before base.OnLoad runs.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Security;
using EPiServer.Community.Calendar.Security;
using EPiServer.Community.Forum.Security;
using EPiServer.Community.ImageGallery.Security;

namespace Solrolix.RelatePlus.Intranet.Web.TestClients
{
    /// <summary>
    /// Page that performs initial security settings for relateplus.
    /// </summary>
    public partial class SecuritySetup : System.Web.UI.Page
    {
        /// <summary>
        /// Process the <see cref="Page.Load" /> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The three groups are fetched once and reused, so each entity receives the same three
            // group assignments.
            IGroup memberGroup = SecurityManager.Instance.GetCommunityMemberGroup();
            IGroup adminGroup = SecurityManager.Instance.GetCommunityAdminGroup();
            IGroup moderatorsGroup = SecurityManager.Instance.GetCommunityModeratorsGroup();

            // This one instance serves as the member rights on the calendar, gallery and forum
            // alike; only Read is set, and every other flag keeps its default.
            FrameworkEntityAccessRights memberRights = new FrameworkEntityAccessRights { Read = true };
            // The calendar, gallery and forum secured below are whichever entities this one
            // settings object points to.
            var settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);

            // calendar
            var calendar = settings.GlobalCalendar;
            // Admins and moderators receive this same instance on the calendar.
            CalendarAccessRights calendarAccessRights = new CalendarAccessRights { Read = true, CreateEvent = true, ReadEvent = true, Categorize = true, Comment = true };

            EntitySecurityHandler.Instance.SetAccessRights(calendar, memberGroup, memberRights);
            EntitySecurityHandler.Instance.SetAccessRights(calendar, adminGroup, calendarAccessRights);
            EntitySecurityHandler.Instance.SetAccessRights(calendar, moderatorsGroup, calendarAccessRights);

            // image gallery
            var imageGallery = settings.GlobalImageGallery;
            // Admins and moderators share this instance on the gallery; members still get only
            // memberRights.
            ImageGalleryAccessRights galleryRights = new ImageGalleryAccessRights { Upload = true, Categorize = true, Comment = true, Read = true};

            EntitySecurityHandler.Instance.SetAccessRights(imageGallery, memberGroup, memberRights);
            EntitySecurityHandler.Instance.SetAccessRights(imageGallery, adminGroup, galleryRights);
            EntitySecurityHandler.Instance.SetAccessRights(imageGallery, moderatorsGroup, galleryRights);

            // forum
            var forum = settings.GlobalForumRoom;
            // Admins and moderators share this instance on the forum room.
            RoomAccessRights forumRights = new RoomAccessRights { CreateTopic = true, Read = true };

            EntitySecurityHandler.Instance.SetAccessRights(forum, memberGroup, memberRights);
            EntitySecurityHandler.Instance.SetAccessRights(forum, adminGroup, forumRights);
            EntitySecurityHandler.Instance.SetAccessRights(forum, moderatorsGroup, forumRights);

            // Rights are stored before the base call, so the page's Load handlers run after the
            // setup is done.
            base.OnLoad(e);
        }
    }
}
