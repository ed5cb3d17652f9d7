/*
 * Exercises the start page's news feed, its settings page, the RSS handler and the subscription
 * mail through HTTP clients on the shared site. Most steps go through Click, which fetches a page,
 * finds the postback target of a link button by the end of its name, and posts the form with that
 * target and the given name/value pairs. RemoveTarget finds the remove link of one filter's menu
 * item, and Body decodes a mail file the site wrote. Names carry full GUIDs so repeated runs on
 * the same site stay distinguishable.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The news-feed jobs (jobs.md N1-N5, H3, EM1, EM2, MO5, MO6, MO14) on the running site, over HTTP. Page 1 is the
    /// start page, 43 the feed settings, 44 the subscription e-mail; group 2 is CommunityMembers and group 4 the
    /// seeded "Mail readers" (carl, who wants e-mails).
    /// </summary>
    [Collection("Site")]
    public class NewsFeedSiteTests
    {
        private const string Start = "/Templates/Pages/Protected/Start/Start.aspx?id=1";
        private const string Settings = "/Templates/Pages/Protected/Start/NewsFeedSettings.aspx?id=43";
        private readonly SiteFixture _site;

        public NewsFeedSiteTests(SiteFixture site)
        {
            _site = site;
        }

        [Fact]
        public void N1_EverySeededUserLandsOnTheStartPageAndFiltersTheFeed()
        {
            foreach (string user in new[] { "admin", "anna", "bob", "carl" })
            {
                var client = _site.SignedIn(user);
                // The root URL redirects each seeded user to the start page.
                Assert.Equal(Start, client.Get("/").Location);
                Assert.Contains("Filter Feed", client.Get(Start).Body);
            }

            var anna = _site.SignedIn("anna");
            // The myContent filter keeps Anna's own story and drops the welcome story.
            var mine = anna.Get("/Templates/Pages/Protected/Start/Start.aspx?filter=myContent");
            Assert.Contains("“Product launch”", mine.Body);
            Assert.DoesNotContain("“Welcome to the new intranet”", mine.Body);
            Assert.Matches("class=\"active\"><a [^>]*filter=myContent", mine.Body);
            // An unknown filter name falls back to marking View all as active.
            Assert.Matches("liViewAll\" class=\"active\"", anna.Get(Start + "&filter=noSuchFilter").Body);
        }

        [Fact]
        public void N3_N2_FollowedCategoriesAppearInMyFiltersAndCanBeRemoved()
        {
            var anna = _site.SignedIn("anna");
            // Submitting the settings with nothing picked still returns to the start page.
            Assert.Equal(Start, Click(anna, Settings, "linkButtonSubmit").Location);
            // Follows category 17 and member category 21; both then become links in the filter
            // menu.
            Assert.Equal(Start, Click(anna, Settings, "linkButtonSubmit", "$dropDownCategories", "News__c17", "$dropDownMemberCategories", "Developer__c21").Location);

            var start = anna.Get(Start);
            Assert.Contains("filter=News__c17\">News</a>", start.Body);
            Assert.Contains("filter=Developer__c21\">Developer</a>", start.Body);
            // The Developer filter matches no stories here, so the empty-feed text is shown.
            Assert.Contains("No events to display", anna.Get(Start + "&filter=Developer__c21").Body);
            // The remove link is posted directly as the event target, and a redirect shows it was
            // handled.
            Assert.Equal(302, anna.PostForm(Start, start, "__EVENTTARGET", RemoveTarget(start, "News__c17")).Status);
            start = anna.Get(Start);
            Assert.DoesNotContain("News__c17", start.Body);
            Assert.Contains("Developer__c21", start.Body);
        }

        [Fact]
        public void N3_C9_APickerPageLoadsJQueryAndThePickerScript()
        {
            var bob = _site.SignedIn("bob");
            string page = bob.Get(Settings).Body;
            // Each script must be referenced by the page and also be served.
            foreach (string script in new[] { "/Scripts/jquery.min.js", "/Scripts/jquery.fcbkcomplete.js" })
            {
                Assert.Contains("<script src=\"" + script + "\"></script>", page);
                Assert.Equal(200, bob.Get(script).Status);
            }
        }

        [Fact]
        public void N4_AnAdminSetsAMandatoryFilterThatOnlyAdminsMayRemove()
        {
            var anna = _site.SignedIn("anna");
            // Group settings are admin-only: a member is sent to login with accessDenied=1.
            Assert.Equal("/Templates/Pages/Login.aspx?accessDenied=1", anna.Get(Settings + "&group=2").Location);
            var admin = _site.SignedIn("admin");
            // The admin's start page links to group 2's settings, with '&' HTML-encoded.
            Assert.Contains(Settings + "&amp;group=2", admin.Get(Start).Body);
            // Makes HR (31) a mandatory filter for group 2, which Anna's start page then shows.
            Click(admin, Settings + "&group=2", "linkButtonSubmit", "$dropDownCategories", "HR__c31");

            var annasStart = anna.Get(Start);
            Assert.Contains("filter=HR__c31\">HR</a>", annasStart.Body);
            // The mandatory filter's menu item has no remove link for Anna, so RemoveTarget
            // returns null.
            Assert.Null(RemoveTarget(annasStart, "HR__c31"));
            var adminsStart = admin.Get(Start);
            // The admin's item does have one, and posting it removes the filter from Anna's page
            // too.
            admin.PostForm(Start, adminsStart, "__EVENTTARGET", RemoveTarget(adminsStart, "HR__c31"));
            Assert.DoesNotContain("HR__c31", anna.Get(Start).Body);
        }

        [Fact]
        public void N5_MO14_ASharedStatusShowsAtOnceInTheFeedAndAnEmptyOneIsDropped()
        {
            var anna = _site.SignedIn("anna");
            anna.Get(Start);
            string status = "Coffee in the kitchen " + Guid.NewGuid().ToString("N");
            // Sharing a status redirects to the start page, where the status appears in curly
            // quotes at once.
            Assert.Equal(Start, Click(anna, Start, "linkButtonShare", "$textBoxStatus", status).Location);
            var start = anna.Get(Start);
            Assert.Contains("“" + status + "”", start.Body);

            // Stories are counted by their article elements before an empty status is shared, and
            // the count must not change.
            int stories = Regex.Matches(start.Body, "<article").Count;
            Click(anna, Start, "linkButtonShare", "$textBoxStatus", string.Empty);
            Assert.Equal(stories, Regex.Matches(anna.Get(Start).Body, "<article").Count);
        }

        [Fact]
        public void MO6_JoiningAClubFollowsItAndTellsTheFeed()
        {
            string name = "Gardeners " + Guid.NewGuid().ToString("N");
            var created = Click(_site.SignedIn("admin"), "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7", "linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "Plants");
            // The new club's id comes from the club parameter of the creation redirect.
            string club = Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            var anna = _site.SignedIn("anna");
            Assert.Equal(302, Click(anna, "/Templates/Pages/Protected/Clubs/SingleClub.aspx?id=8&club=" + club, "linkButtonJoinClub").Status);

            var start = anna.Get(Start);
            // Joining adds a club filter (__w plus the id) to the menu and a membership story
            // naming Anna.
            Assert.Contains("__w" + club + "\">" + name + "</a>", start.Body);
            Assert.Matches(">Anna</a> is now a member of <a [^>]*>" + name + "</a>", start.Body);
        }

        [Fact]
        public void H3_TheRssFeedOfAUsersGuid()
        {
            // The feed address is taken from the start page's alternate link and fetched by a
            // client built without SignedIn.
            var feed = new SiteClient(_site).Get(RssLink(_site.SignedIn("anna")));
            Assert.Equal(200, feed.Status);
            Assert.Contains("<title>Product launch</title>", feed.Body);
            // With no guid, or with an unknown one, the handler answers 401.
            Assert.Equal(401, new SiteClient(_site).Get("/Templates/Handlers/Feed.ashx").Status);
            Assert.Equal(401, new SiteClient(_site).Get("/Templates/Handlers/Feed.ashx?guid=" + Guid.NewGuid()).Status);
        }

        [Fact]
        public void H3_ACommentOnAnEditorialPageIsInTheRssFeed()
        {
            var anna = _site.SignedIn("anna");
            const string welcome = "/Templates/Pages/Protected/Editorial/Standard.aspx?id=3";
            string text = "Well said " + Guid.NewGuid().ToString("N");
            // The comment post answers 200 rather than a redirect.
            Assert.Equal(200, Click(anna, welcome, "linkButtonAddComment", "$textBoxComment", text).Status);

            // The comment text must appear in Anna's RSS feed.
            Assert.Contains(text, new SiteClient(_site).Get(RssLink(anna)).Body);
        }

        [Fact]
        public void MO5_AClubEventStoryNamesItsDateAndItsClub()
        {
            string name = "Sailors " + Guid.NewGuid().ToString("N");
            var anna = _site.SignedIn("anna");
            var created = Click(anna, "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7", "linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "Boats");
            // The club-events page of the new club, using the id from the creation redirect.
            string events = "/Templates/Pages/Protected/Clubs/ClubEvents.aspx?id=14&club=" + Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            Click(anna, events, "linkButtonJoinClub");
            // Dates are sent in a dotted year.month.day form, and times as hours:minutes.
            Click(anna, events, "linkButtonSave", "$textBoxTitle", "Regatta", "$textBoxPlace", "Bay", "$textBoxStartDate", "2031.05.02", "$textBoxStartTime", "09:00",
                "$textBoxEndDate", "2031.05.02", "$textBoxEndTime", "17:00", "$editorBody", "Sails up");

            // The story quotes the event title, shows a date and links the club.
            Assert.Matches("“Regatta”</a> on [^<]+ was added in <a [^>]*>" + name + "</a>", anna.Get(Start).Body);
        }

        [Fact]
        public void EM1_EM2_AStoryMatchingASubscriptionIsMailedAsTheTemplatePageRendersIt()
        {
            // Gives group 4 a mandatory filter on member category Sales (26).
            Click(_site.SignedIn("admin"), Settings + "&group=4", "linkButtonSubmit", "$dropDownMemberCategories", "Sales__c26");
            var anna = _site.SignedIn("anna");
            string status = "Cake in room 4 " + Guid.NewGuid().ToString("N");
            Click(anna, Start, "linkButtonShare", "$textBoxStatus", status);

            // Exactly one mail file under the site's App_Data/Mail must contain the status; Single
            // fails on none or on several.
            string mail = Directory.GetFiles(Path.Combine(_site.RootDirectory, "Solrolix.RelatePlus.Intranet.Web.Templates/bin/site/App_Data/Mail"), "*.eml")
                .Select(File.ReadAllText).Select(Body).Single(body => body.Contains(status));
            Assert.Contains("“" + status + "”", mail);
            Assert.Contains("Manage your subscriptions</a>", mail);
            // The template page renders nothing for an unknown story id.
            Assert.Equal(string.Empty, anna.Get("/Templates/Emails/SubscriptionUpdate.aspx?id=44&story=999999").Body.Trim());
        }

        [Fact]
        public void N3_AFollowedBlogsEntryShowsUnderItsFilter()
        {
            var bob = _site.SignedIn("bob");
            // Follows blog 2 through the selectBlogs field, which must redirect to the start page.
            Assert.Equal(Start, Click(bob, Settings, "linkButtonSubmit", "selectBlogs", "2").Location);
            string header = "For followers " + Guid.NewGuid().ToString("N");
            ProfileSiteTests.WriteEntry(_site.SignedIn("anna"), header, "Read on");
            // Anna's entry must show under her user filter, u2.
            Assert.Contains("“" + header + "”", bob.Get(Start + "&filter=Anna__u2").Body);
        }

        /// <summary>The address of the user's RSS feed, as the start page links it.</summary>
        internal static string RssLink(SiteClient client)
        {
            // Gives an empty string when the start page has no such link.
            return Regex.Match(client.Get(Start).Body, "<link rel=\"alternate\" type=\"application/rss\\+xml\" title=\"RSS\" href=\"([^\"]+)\"").Groups[1].Value;
        }

        /// <summary>Gets the page and posts its form as a click on the link button whose ID ends so.</summary>
        private static SiteResponse Click(SiteClient client, string path, string control, params string[] fields)
        {
            var page = client.Get(path);
            // The event target pair comes first, followed by the caller's name/value pairs.
            return client.PostForm(path, page, new[] { "__EVENTTARGET", Target(page, control) }.Concat(fields).ToArray());
        }

        /// <summary>The postback target (control name) of the link button whose ID ends so.</summary>
        private static string Target(SiteResponse page, string control)
        {
            // The control text must sit at the end of the postback name. The result is an empty
            // string when no link button matches.
            return Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*" + control + ")&#39;").Groups[1].Value;
        }

        /// <summary>The postback target of the remove link of the filter's menu item; null when it has none.</summary>
        private static string RemoveTarget(SiteResponse page, string filter)
        {
            // Singleline lets the lazy .*? span lines, so the item runs from the filter's href to
            // the first </li> after it. For 'News__c17' that is just the News menu item.
            string item = Regex.Match(page.Body, "filter=" + filter + "\".*?</li>", RegexOptions.Singleline).Value;
            var match = Regex.Match(item, "__doPostBack\\(&#39;([^&]+)&#39;");
            return match.Success ? match.Groups[1].Value : null;
        }

        /// <summary>
        /// Splits a mail file at the first blank line into headers and body, removes the body's
        /// line breaks and decodes it from base64 as UTF-8 text. A file with no blank line gives an
        /// empty string.
        /// </summary>
        private static string Body(string eml)
        {
            string[] parts = eml.Split(new[] { "\r\n\r\n" }, 2, StringSplitOptions.None);
            return parts.Length < 2 ? string.Empty : Encoding.UTF8.GetString(Convert.FromBase64String(parts[1].Replace("\r\n", string.Empty)));
        }
    }
}
