/*
 * Checks event listing, filtering and permission rules by calling the community API directly
 * rather than going over HTTP. The constructor initialises the site and makes sure the settings
 * hold a global calendar, which the filtering test reads back. Each test creates its own users,
 * clubs and calendars, adds events through AddEvent, and then asks EventFilteringManager or
 * SecurityManager for results. Event headers carry a fresh GUID tag, so events left in the shared
 * store by other tests can be filtered out.
 */
using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Events;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Xunit;
using Calendar = EPiServer.Community.Calendar.Calendar;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class EventRulesTests
    {
        /// <summary>
        /// xUnit runs the constructor before every test, so this check runs each time; the null
        /// test means the calendar is created only once and then reused.
        /// </summary>
        public EventRulesTests()
        {
            TestHost.InitializeSite();
            var provider = SettingsProviderFactory.GetSettingsProvider();
            var settings = provider.GetSettings(true);
            if (settings.GlobalCalendar == null)
            {
                // The settings are stored after the calendar is added, so the later GetSettings()
                // call in the filtering test returns this calendar.
                settings.GlobalCalendar = CalendarHandler.Instance.AddCalendar(new Calendar("Global"));
                provider.StoreSettings(settings);
            }
        }

        [Fact]
        public void EventsOfTheGlobalCalendarAndTheUsersClubsAreFilteredAndPagedByStartDate()
        {
            var global = SettingsProviderFactory.GetSettingsProvider().GetSettings().GlobalCalendar;
            Utilities.Community.CategoryUtility.AssertCategoryExists("Events/Party/");
            var party = EPiServer.Common.Categories.CategoryHandler.Instance.GetCategory("Events/Party/");
            var member = TestHost.AddUser("attendee");
            var club = ClubHandler.Instance.AddClub(new Club("Hikers", "Walks", null));
            var otherClub = ClubHandler.Instance.AddClub(new Club("Closed", "Other", null));
            ClubHandler.Instance.AddMembership(new Membership(member, club));
            // Every header below starts with this tag, so the unfiltered result can be narrowed to
            // this test's events with StartsWith.
            string tag = Guid.NewGuid().ToString("N");
            // The global event starts one day after the club event and is added first, so the
            // expected order early, late shows that results are sorted by start date and not by
            // insertion order.
            var late = AddEvent(global, tag + " late", new DateTime(2031, 5, 2), party);
            var early = AddEvent(club.Calendar, tag + " early", new DateTime(2031, 5, 1));
            // This event is the earliest of the three, but member never joins otherClub, so its
            // absence from the result shows that events of other clubs are left out.
            AddEvent(otherClub.Calendar, tag + " other", new DateTime(2031, 4, 1));
            var manager = new EventFilteringManager();
            int total;

            // A null filter with page 1 and a page size of int.MaxValue returns every event the
            // member may see on a single page.
            var all = manager.GetFilteredItems(null, member, 1, int.MaxValue, out total).Cast<Event>().Where(e => e.Header.StartsWith(tag)).ToList();
            var byCategory = manager.GetFilteredItems(new CategoryFilter(party), member, 1, int.MaxValue, out total).Cast<Event>().ToList();
            // A page size of 1 limits the result to one event, and total reports the number of
            // matches, which the assert below expects to be 1.
            var byClub = manager.GetFilteredItems(new ClubFilter(club), member, 1, 1, out total).Cast<Event>().ToList();

            Assert.Equal(new[] { early.ID, late.ID }, all.Select(e => e.ID).ToArray());
            Assert.Equal(late.ID, Assert.Single(byCategory).ID);
            Assert.Equal(early.ID, Assert.Single(byClub).ID);
            // total was overwritten by each call, so this checks the count from the club filter
            // call only.
            Assert.Equal(1, total);
            // A user in no club is still offered the Party category filter, matched by its
            // UniqueName.
            Assert.Contains(manager.GetFilters(TestHost.AddUser("clubless")), f => f.UniqueName == new CategoryFilter(party).UniqueName);
        }

        [Fact]
        public void ANewEventMayBeEditedByItsAuthorAdminsAndClubMembersAndReadByAll()
        {
            var security = Framework.Security.SecurityManager.Instance;
            var calendar = CalendarHandler.Instance.AddCalendar(new Calendar("No club"));
            var club = ClubHandler.Instance.AddClub(new Club("Crew", "Open", null));
            var member = TestHost.AddUser("clubmember");
            var other = TestHost.AddUser("other");
            var admin = TestHost.AddUser("admin", security.GetCommunityAdminGroup());
            ClubHandler.Instance.AddMembership(new Membership(member, club));

            var open = AddEvent(calendar, "Open", new DateTime(2031, 1, 1));
            var inClub = AddEvent(club.Calendar, "In club", new DateTime(2031, 1, 1));
            // The author is the "arranger" user that AddEvent creates, reached through the
            // UserAuthor cast.
            var author = ((UserAuthor)open.Author).User;

            Assert.True(security.CanEditEvent(author, open));
            Assert.True(security.CanRemoveEvent(admin, open));
            Assert.True(security.CanViewEvent(other, open));
            Assert.False(security.CanEditEvent(other, open));
            Assert.True(security.CanEditEvent(member, inClub));
            Assert.False(security.CanEditEvent(other, inClub));
        }

        [Fact]
        public void TheModifyRightAloneDoesNotLetAUserRemoveAnEvent()
        {
            var security = Framework.Security.SecurityManager.Instance;
            var evt = AddEvent(CalendarHandler.Instance.AddCalendar(new Calendar("Editors")), "Edited", new DateTime(2031, 1, 1));
            var editor = TestHost.AddUser("editor");
            // Grants the editor only Read and Modify on this event, with no other rights.
            EPiServer.Common.Security.EntitySecurityHandler.Instance.SetAccessRights(evt, editor, new EPiServer.Common.Security.FrameworkEntityAccessRights { Read = true, Modify = true });

            Assert.True(security.CanEditEvent(editor, evt));
            Assert.False(security.CanRemoveEvent(editor, evt));
        }

        private static Event AddEvent(Calendar calendar, string header, DateTime start, params EPiServer.Common.Categories.ICategory[] categories)
        {
            // Each event gets a newly added "arranger" user as its author and ends two hours after
            // it starts.
            var evt = new Event(calendar, header, "Body", new UserAuthor(TestHost.AddUser("arranger")), start, start.AddHours(2), "Arranger", "Hall");
            foreach (var category in categories)
            {
                evt.Categories.Add(category);
            }

            // Returns the event that CalendarHandler stored, whose ID the tests compare against
            // the filtering results.
            return CalendarHandler.Instance.AddEvent(evt);
        }
    }
}
