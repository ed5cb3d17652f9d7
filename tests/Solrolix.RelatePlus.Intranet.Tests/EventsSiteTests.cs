/*
 * Drives the event pages of the running site through SiteClient, signing in as seeded users and
 * posting forms the way a browser does. SaveEvent builds the standard field list and clicks Save
 * on a given page, and NewEvent uses it on the list page and reads the new event's ID from the
 * redirect. The "Site" collection gives all tests one SiteFixture, so data from one test stays
 * visible to the others; GUID tags keep titles apart. A 302 status means a save succeeded, and
 * validation messages appear in the body of the returned page.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The event jobs (jobs.md EV1-EV5, C14, C15, MO11) on the running site, over HTTP; page IDs are those of
    /// the seeded App_Data/pages.xml (22 events, 23 one event, 24 edit event), categories those of
    /// community.xml (5 Meetings, 6 Training), club pages 14 (events) and 15 (one event). Only admins may add events to the global calendar.
    /// </summary>
    [Collection("Site")]
    public class EventsSiteTests
    {
        private const string List = "/Templates/Pages/Protected/Events/Events.aspx?id=22";
        /// <summary>
        /// The path ends in "club=" so that a club ID can be appended to it.
        /// </summary>
        private const string ClubEvents = "/Templates/Pages/Protected/Clubs/ClubEvents.aspx?id=14&club=";
        /// <summary>
        /// The path ends in "event=" so that an event ID can be appended to it.
        /// </summary>
        private const string Edit = "/Templates/Pages/Protected/Events/EditEvent.aspx?id=24&event=";
        private readonly SiteFixture _site;

        public EventsSiteTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>The event form as a user fills it: title, place, start and end (date, time).</summary>
        private static SiteResponse SaveEvent(SiteClient client, string path, string title, string start, string end, params string[] more)
        {
            // start and end are "date time" strings split at the single space, so "2031.05.01
            // 12:00" gives a date of "2031.05.01" and a time of "12:00"; a string without a space
            // would make [1] throw.
            var fields = new[] { "$textBoxTitle", title, "$textBoxPlace", "Hall", "$textBoxStartDate", start.Split(' ')[0], "$textBoxStartTime", start.Split(' ')[1],
                "$textBoxEndDate", end.Split(' ')[0], "$textBoxEndTime", end.Split(' ')[1], "$editorBody", "<p>Bring a plate</p>" };
            // Extra name and value pairs go after the standard fields; EV4 relies on an appended
            // "$textBoxPlace" value taking effect over the default "Hall".
            var all = new string[fields.Length + more.Length];
            fields.CopyTo(all, 0);
            more.CopyTo(all, fields.Length);
            // Fetches the form first and then clicks Save on it, so the post carries the page's
            // current state.
            return client.Click(path, client.Get(path), "linkButtonSave", all);
        }

        private static string NewEvent(SiteClient client, string title, string start = "2031.05.01 12:00", params string[] more)
        {
            // The end is fixed at 2031.05.01 13:00, which is after every start this file passes,
            // including the 2020 start of the past event.
            var saved = SaveEvent(client, List, title, start, "2031.05.01 13:00", more);
            Assert.Equal(302, saved.Status);
            // A Location such as "...&event=42" gives "42"; if no event ID is present, the result
            // is an empty string.
            return Regex.Match(saved.Location, "event=(\\d+)").Groups[1].Value;
        }

        [Fact]
        public void EV1_EventsAreListedAndFilteredByCategory()
        {
            string tag = Guid.NewGuid().ToString("N");
            // Ticks the first category box with the value 5, which is Meetings.
            NewEvent(_site.SignedIn("admin"), tag + " meeting", "2031.05.01 12:00", "$checkBoxListCategories$0", "5");
            NewEvent(_site.SignedIn("admin"), tag + " past", "2020.05.01 12:00");
            var anna = _site.SignedIn("anna");

            var all = anna.Get(List).Body;
            Assert.Contains(tag + " meeting", all);
            // Whitespace is collapsed to single spaces because '.' in this regex does not match
            // newlines; the negative lookahead keeps the match inside a single row with class
            // "past".
            Assert.Matches("<tr[^>]*class=\"past\"[^>]*>(?:(?!</tr>).)*" + tag + " past", Regex.Replace(all, "\\s+", " "));
            // anna is not an admin, so the list must not offer her a link to create an event.
            Assert.DoesNotContain("hyperLinkCreateEvent", all);
            // Filter names take the form "Name__c<categoryID>".
            Assert.Contains(tag + " meeting", anna.Get(List + "&filter=Meetings__c5").Body);
            Assert.DoesNotContain(tag, anna.Get(List + "&filter=Training__c6").Body);
        }

        [Fact]
        public void EV2_AnEventIsCreatedAndTheFormChecksItsFields()
        {
            var admin = _site.SignedIn("admin");
            string title = "Team lunch " + Guid.NewGuid().ToString("N");

            var saved = SaveEvent(admin, List, title, "2031.06.01 12:00", "2031.06.01 13:00");
            Assert.Equal(302, saved.Status);
            Assert.StartsWith("/Templates/Pages/Protected/Events/SingleEvent.aspx?id=23&event=", saved.Location);
            Assert.Contains(title, admin.Get(saved.Location).Body);

            Assert.Contains("You need to enter a title", SaveEvent(admin, List, "", "2031.06.01 12:00", "2031.06.01 13:00").Body);
            // "someday" cannot be parsed as a date.
            Assert.Contains("Invalid start date", SaveEvent(admin, List, "X", "someday 12:00", "2031.06.01 13:00").Body);
            // Here the end (May 1) comes before the start (June 1), which must give the end date
            // error.
            var late = SaveEvent(admin, List, "X", "2031.06.01 12:00", "2031.05.01 13:00");
            Assert.Contains("Invalid end date", late.Body);
            // Besides showing the message, the page must mark the bad field with the "invalid"
            // class.
            Assert.Contains("class=\" invalid\"", late.Body);
        }

        [Fact]
        public void EV3_OneEventShowsItsDetailsAndComments()
        {
            string id = NewEvent(_site.SignedIn("admin"), "Planning day");
            var anna = _site.SignedIn("anna");
            string path = "/Templates/Pages/Protected/Events/SingleEvent.aspx?id=23&event=" + id;

            var page = anna.Get(path);
            Assert.Contains("Planning day", page.Body);
            Assert.Contains("<dt>Location</dt><dd>Hall</dd>", page.Body);
            Assert.Contains("Bring a plate", page.Body);
            Assert.DoesNotContain("hyperLinkEdit", page.Body);
            // The comment post re-renders the page with status 200 rather than redirecting.
            Assert.Equal(200, anna.Click(path, page, "linkButtonAddComment", "$textBoxComment", "See you there").Status);
            Assert.Contains("See you there", anna.Get(path).Body);
            // A non-numeric event ID makes the page fail with status 500.
            Assert.Equal(500, anna.Get("/Templates/Pages/Protected/Events/SingleEvent.aspx?id=23&event=abc").Status);
        }

        [Fact]
        public void EV4_AnEventIsEditedByItsEditorsOnly()
        {
            var admin = _site.SignedIn("admin");
            string id = NewEvent(admin, "Workshop");

            var saved = SaveEvent(admin, Edit + id, "Workshop", "2031.05.01 12:00", "2031.05.01 13:00", "$textBoxPlace", "Room 2");
            Assert.Equal(302, saved.Status);
            Assert.Contains("<dd>Room 2</dd>", admin.Get(saved.Location).Body);
            // bob is not an editor of this event, so opening the edit page sends him to the login
            // page with accessDenied=1.
            Assert.Equal("/Templates/Pages/Login.aspx?accessDenied=1", _site.SignedIn("bob").Get(Edit + id).Location);
        }

        [Fact]
        public void EV5_AnEventIsDeleted()
        {
            var admin = _site.SignedIn("admin");
            string title = "Cancelled " + Guid.NewGuid().ToString("N");
            string id = NewEvent(admin, title);

            // Remove is clicked with no extra fields, and a successful removal redirects to the
            // event list.
            var removed = admin.Click(Edit + id, admin.Get(Edit + id), "linkButtonRemove");
            Assert.Equal(302, removed.Status);
            Assert.Equal(List, removed.Location);
            Assert.DoesNotContain(title, admin.Get(List).Body);
        }

        /// <summary>A new club of anna's (club root page 7), which she joins; gives its ID.</summary>
        private static string NewClub(SiteClient anna, string name)
        {
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            var created = anna.Click(clubs, anna.Get(clubs), "linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "About " + name);
            // The new club's ID is read from the redirect after the club is created.
            string club = Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            string events = ClubEvents + club;
            // anna joins through the club's events page, and a 302 confirms the join succeeded.
            Assert.Equal(302, anna.Click(events, anna.Get(events), "linkButtonJoinClub").Status);
            return club;
        }

        [Fact]
        public void C14_AClubListsItsEventsAndItsMembersAddThem()
        {
            var anna = _site.SignedIn("anna");
            string club = NewClub(anna, "Hikers " + Guid.NewGuid().ToString("N"));
            string title = "Summit walk " + Guid.NewGuid().ToString("N");

            // With expand=1 the club events page must contain an element with the " active" class.
            Assert.Contains("class=\" active\"", anna.Get(ClubEvents + club + "&expand=1").Body);
            var saved = SaveEvent(anna, ClubEvents + club, title, "2031.07.01 09:00", "2031.07.01 17:00");
            Assert.Equal(302, saved.Status);
            Assert.StartsWith("/Templates/Pages/Protected/Clubs/ClubSingleEvent.aspx?id=15&club=" + club + "&event=", saved.Location);
            var bob = _site.SignedIn("bob").Get(ClubEvents + club).Body;
            Assert.Contains(title, bob);
            // bob has not joined the club, so he can see its events but gets no save form.
            Assert.DoesNotContain("linkButtonSave", bob);

            var events = anna.Get(List).Body;
            // In the general event list, the club's filter link ends in "__w<clubID>"; the regex
            // captures its href so the test can follow it.
            string filter = Regex.Match(events, "href=\"([^\"]*filter=Hikers[^\"]*__w" + club + ")\"").Groups[1].Value;
            var filtered = anna.Get(filter).Body;
            Assert.Contains(title, filtered);
            // The filtered list links back to the club's events page; its query string is
            // HTML-encoded, so "&" appears as "&amp;".
            Assert.Contains("ClubEvents.aspx?id=14&amp;club=" + club + "&amp;expand=1", filtered);
        }

        [Fact]
        public void C15_OneClubEventOpensWithItsOwnClubOnly()
        {
            var anna = _site.SignedIn("anna");
            string club = NewClub(anna, "Riders " + Guid.NewGuid().ToString("N"));
            string other = NewClub(anna, "Walkers " + Guid.NewGuid().ToString("N"));
            // The Location of the save response is the new club event's page.
            string path = SaveEvent(anna, ClubEvents + club, "Long ride", "2031.08.01 09:00", "2031.08.01 17:00").Location;

            var page = anna.Get(path);
            Assert.Contains("Long ride", page.Body);
            Assert.Contains("EditEvent.aspx?id=24&amp;event=", page.Body);
            // Putting another club's ID in place of the event's own club makes the page fail with
            // status 500.
            Assert.Equal(500, anna.Get(path.Replace("club=" + club, "club=" + other)).Status);
        }

        [Fact]
        public void MO11_ANewEventShowsAtOnceInTheList()
        {
            var admin = _site.SignedIn("admin");
            string title = "Fresh " + Guid.NewGuid().ToString("N");
            // Checking that the title is absent first shows that it appears only because of
            // NewEvent, on the very next request.
            Assert.DoesNotContain(title, admin.Get(List).Body);

            NewEvent(admin, title);

            Assert.Contains(title, admin.Get(List).Body);
        }
    }
}
