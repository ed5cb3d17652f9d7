/*
 * Turns a club, and optionally one item in it, into a link. ClubContextManager supplies two
 * things: the club's context, which decides whether a section is offered, and the club's page,
 * whose properties name the target page for each section. Each section method checks the matching
 * capability first and returns null when it is missing. It then takes the target page's URL and
 * appends query parameters through SelectedEntitiesHelper.AddEntityToUrl. Item links add the
 * item's ID before the club's, so a page reading them back with SelectedEntitiesHelper finds both
 * under their mapped names.
 */
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using EPiServer.Community.Club;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Forum;
using EPiServer.Community.Blog;
using EPiServer.Community.Calendar;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    /// <summary>
    /// Builds club-scoped links. Each one points at a page configured on the club's page and
    /// carries the club ID in the query string under the name mapped for Club.
    /// </summary>
    public static class ClubUrlUtility
    {
        /// <summary>
        /// Links to the club's own page and, unlike the section methods, applies no capability
        /// check.
        /// </summary>
        public static string GetClubUrl(Club club)
        {
            // A club with no page gets null rather than an exception, so callers must handle null.
            var clubPage = ClubContextManager.Instance.GetPage(club);
            if (clubPage == null)
            {
                return null;
            }
            // The club page's own address is the base, so for club 3 the result is that address
            // with club=3 in its query.
            string url = clubPage.PageLink.GetUrl();

            // AddEntityToUrl parses the URL with UrlBuilder, keeps any query parameters already
            // there and appends one more, named by the mapping for the entity's runtime type.
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        // IMAGES
        public static string GetClubGalleryImageUrl(Image image, Club club)
        {
            // Returns null when the club's context lacks the image capability, so no link is made
            // to a section the club does not offer.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Images)) return null;

            // The capability check runs before GetPage, so a club without images never reaches the
            // page lookup.
            string url = ClubContextManager.Instance.GetPage(club).ClubImageDisplayPage.GetUrl();

            // The image parameter is added first and the club second. For image 12 in club 3 the
            // query carries image=12 and club=3.
            url = new SelectedEntitiesHelper().AddEntityToUrl(image, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Same gate and same two parameters as the display link; only the target page differs.
        /// </summary>
        public static string GetClubGalleryImageEditUrl(Image image, Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Images)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ClubImageEditPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(image, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Declared as an extension, so it can be called as club.GetClubGalleryUrl(); the other
        /// list methods marked with this work the same way.
        /// </summary>
        public static string GetClubGalleryUrl(this Club club)
        {
            // List pages carry only the club ID.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Images)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ImagesListPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        // DOCUMENTS
        public static string GetClubDocumentsUrl(Club club)
        {
            // Documents have their own capability and only a list page; no link to a single
            // document is built here.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Documents)) return null;

            string url = ClubContextManager.Instance.GetPage(club).DocumentsListPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        // CALENDAR EVENTS
        public static string GetClubCalendarEventUrl(Event evt, Club club)
        {
            // Events are gated by the Events capability; otherwise the result is null.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Events)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ClubEventDisplayPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(evt, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Mirrors GetClubCalendarEventUrl, with the event's ID before the club's, but targets the
        /// event edit page.
        /// </summary>
        public static string GetClubCalendarEventEditUrl(Event evt, Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Events)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ClubEventEditPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(evt, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Extension method giving the events list; only the club ID is passed, so the list page
        /// must find the club from it.
        /// </summary>
        public static string GetClubCalendarEventsUrl(this Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Events)) return null;

            string url = ClubContextManager.Instance.GetPage(club).EventsListPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        // FORUM
        public static string GetClubForumTopicUrl(Topic topic, Club club)
        {
            // Topics are gated by the Forum capability; otherwise the result is null.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Forum)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ForumTopicDisplayPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(topic, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Mirrors GetClubForumTopicUrl but targets the topic edit page.
        /// </summary>
        public static string GetClubForumTopicEditUrl(Topic topic, Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Forum)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ForumTopicEditPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(topic, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// The forum link opens the topic list page, gated by the same Forum capability as topic
        /// links.
        /// </summary>
        public static string GetClubForumUrl(this Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.Forum)) return null;

            string url = ClubContextManager.Instance.GetPage(club).ForumTopicListPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        // NOTICEBOARD
        public static string GetClubNoticeboardUrl(this Club club)
        {
            // The noticeboard section uses the NoticeBoard capability for its list, entry and form
            // links alike.
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.NoticeBoard)) return null;

            string url = ClubContextManager.Instance.GetPage(club).NoticeboardListPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// The entry's parameter name comes from its runtime type, so an Entry subtype needs its
        /// own mapping to get a name.
        /// </summary>
        public static string GetClubNoticeboardEntryUrl(Entry entry, Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.NoticeBoard)) return null;

            string url = ClubContextManager.Instance.GetPage(club).NoticeboardEntryPage.GetUrl();

            url = new SelectedEntitiesHelper().AddEntityToUrl(entry, url);
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

        /// <summary>
        /// Links to the form for writing an entry, so only the club is passed and no entry ID.
        /// </summary>
        public static string GetClubNoticeboardWriteEntryUrl(Club club)
        {
            if (!ClubContextManager.Instance.GetClubContext(club).HasCapability(ClubCapability.NoticeBoard)) return null;

            string url = ClubContextManager.Instance.GetPage(club).NoticeboardFormPage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(club, url);

            return url;
        }

    }
}
