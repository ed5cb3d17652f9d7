/*
 * Platform URI provider that turns community entities into page URLs by dispatching on the
 * object's exact runtime type to one builder per entity kind. Each builder starts from a
 * configured page URL, or from a club's own page when ClubContextManager reports a club owner, and
 * appends entity IDs with SelectedEntitiesHelper. For club-owned events and topics, the club
 * context must have the matching capability, or an exception is thrown. Settings are fetched
 * lazily and cached statically.
 */
using System;
using System.Collections.Generic;
using EPiServer.Common.Security;
using EPiServer.Common.Uri;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Common;
using EPiServer.Community.Blog;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer.DataAbstraction;
using EPiServer;
using EPiServer.Community.Calendar;
using EPiServer.Community.Forum;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public class UriProvider : EPiServer.Common.Uri.UriProvider
    {
        static IDictionary<Type, Func<object, Uri>> _uriMethods = new Dictionary<Type, Func<object, Uri>>();

        static UriProvider()
        {
            _uriMethods.Add(typeof(IUser), (obj) => { return GetProfilePageUri(obj); });
            _uriMethods.Add(typeof(User), (obj) => { return GetProfilePageUri(obj); });
            _uriMethods.Add(typeof(Image), (obj) => { return GetImagePageUri(obj); });
            _uriMethods.Add(typeof(Entry), (obj) => { return GetBlogEntryPageUri(obj); });
            _uriMethods.Add(typeof(Event), (obj) => { return GetEventPageUri(obj); });
            _uriMethods.Add(typeof(Topic), (obj) => { return GetForumTopicPageUri(obj); });
            _uriMethods.Add(typeof(Club), (obj) => { return GetClubPageUri(obj); });
        }

        public override Uri GetUri(object obj)
        {
            // Dictionary keys are matched exactly against GetType(), so a type without an entry,
            // including a derived class, yields null instead of a URI.
            if (!_uriMethods.ContainsKey(obj.GetType()))
            {
                return null;
            }

            return _uriMethods[obj.GetType()](obj);
        }

        static ISettings _settings = null;

        static ISettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
                }
                return _settings;
            }
        }

        #region Uri creation methods

        public static Uri GetProfilePageUri(object obj)
        {
            AssertIsOfType(obj, typeof(IUser));
            IUser user = (IUser)obj;

            string url = Settings.ProfilePage.GetUrl();
            url = new SelectedEntitiesHelper().AddEntityToUrl(user, url);

            // RelativeOrAbsolute lets relative page links, as GetUrl returns them without the
            // absolute flag, form a Uri.
            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        public static Uri GetImagePageUri(object obj)
        {
            AssertIsOfType(obj, typeof(Image));
            Image img = (Image)obj;

            string url = null;
            Club club = ClubContextManager.Instance.GetClubOwner(img);
            if (club != null)
            {
                // Club-owned images link into the club's gallery instead of the global image page.
                url = ClubUrlUtility.GetClubGalleryImageUrl(img, club);
            }
            else
            {
                url = Settings.ImagePage.GetUrl();
                url = new SelectedEntitiesHelper().AddEntityToUrl(img, url);
            }

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        public static Uri GetBlogEntryPageUri(object obj)
        {
            AssertIsOfType(obj, typeof(Entry));
            Entry entry = (Entry)obj;

            string url;
            Club club = ClubContextManager.Instance.GetClubOwner(entry);
            if (club != null)
            {
                url = ClubUrlUtility.GetClubNoticeboardEntryUrl(entry, club);
            }
            else
            {
                // The author is cast to UserAuthor, so an entry with another author type throws
                // InvalidCastException. The author's user is added before the entry, giving
                // parameters for both, for example user=5 and entry=17.
                var user = ((UserAuthor)entry.Author).User;
                url = Settings.BlogEntryPage.GetUrl();
                url = new SelectedEntitiesHelper().AddEntityToUrl(user, url);
                url = new SelectedEntitiesHelper().AddEntityToUrl(entry, url);
            }

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        private static Uri GetEventPageUri(object obj)
        {
            AssertIsOfType(obj, typeof(Event));
            Event evt = (Event)obj;

            string url = null;
            Club club = ClubContextManager.Instance.GetClubOwner(evt);

            if (club != null)
            {
                ClubContext context = ClubContextManager.Instance.GetClubContext(club);
                // Throws when the owning club's context lacks the Events capability. Otherwise the
                // club's own event page is used, and the club ID is added before the event ID, for
                // example club=3 and then event=9.
                AssertClubCapabilities(context, ClubCapability.Events);

                url = context.EventPage.GetUrl();
                url = AddClubToUrl(club, url);
            }
            else
            {
                url = Settings.EventPage.GetUrl();
            }

            url = new SelectedEntitiesHelper().AddEntityToUrl(evt, url);

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        private static Uri GetForumTopicPageUri(object obj)
        {
            AssertIsOfType(obj, typeof(Topic));
            Topic topic = (Topic)obj;

            string url = null;
            Club club = ClubContextManager.Instance.GetClubOwner(topic);

            if (club != null)
            {
                ClubContext context = ClubContextManager.Instance.GetClubContext(club);
                // Follows the same rule as events, using the Forum capability and the club's forum
                // topic page.
                AssertClubCapabilities(context, ClubCapability.Forum);

                url = context.ForumTopicPage.GetUrl();
                url = AddClubToUrl(club, url);
            }
            else
            {
                url = Settings.ForumTopicPage.GetUrl();
            }

            url = new SelectedEntitiesHelper().AddEntityToUrl(topic, url);

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }

        private static Uri GetClubPageUri(object obj)
        {
            AssertIsOfType(obj, typeof(Club));
            Club club = (Club)obj;

            string url = ClubUrlUtility.GetClubUrl(club);

            // A club with no resolvable URL produces a null Uri instead of an
            // ArgumentNullException from the Uri constructor.
            if (url == null) return null;

            return new Uri(url, UriKind.RelativeOrAbsolute);
        }






        #endregion

        #region Utility methods

        private static string AddClubToUrl(Club club, string url)
        {
            return new SelectedEntitiesHelper().AddEntityToUrl(club, url);
        }

        private static void AssertIsOfType(object obj, Type type)
        {
            // Throws only when the runtime type differs from the given type and is a base class of
            // it. Every other case passes through to the caller's cast, which throws
            // InvalidCastException on a mismatch.
            if (obj.GetType() != type && obj.GetType().IsAssignableFrom(type))
            {
                throw new Exception("Type/object mismatch");
            }
        }

        private static void AssertClubCapabilities(ClubContext clubContext, ClubCapability requiredCapability)
        {
            // Used for club-owned events and topics. A missing capability throws a general
            // Exception, which GetUri does not catch.
            if (!clubContext.HasCapability(requiredCapability))
            {
                throw new Exception("Invalid club ownership - club doesn't have correct capabilities");
            }
        }
        #endregion
    }
}
