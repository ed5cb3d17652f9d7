/*
 * Drives the running site over HTTP through SiteClient sessions signed in as seeded users,
 * checking status codes, redirects and page text. Every class in the "Site" collection shares one
 * site, so data piles up across tests; each test therefore uses its own headers and club names,
 * and reads back only what it wrote. WriteEntry and Noticeboard create the entries and clubs that
 * the tests need. Both go through the local Click, which also reposts the ticked check boxes.
 * Entry and club IDs are taken from the redirect Location and spliced into later URLs.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The profile and blog jobs (jobs.md P1-P8, C10, C11) on the running site, over HTTP; pages of the
    /// seeded App_Data/pages.xml (7 clubs, 9 noticeboard, 37 profile, 38 blog, 40 write entry, 41 edit
    /// profile), users anna (2) and bob (3).
    /// </summary>
    [Collection("Site")]
    public class ProfileSiteTests
    {
        private const string Profile = "/Templates/Pages/Protected/Profile/Profile.aspx?id=37&user=";
        private const string Blog = "/Templates/Pages/Protected/Profile/ProfileBlog.aspx?id=38&user=";
        private const string Write = "/Templates/Pages/Protected/Profile/WriteBlogEntry.aspx?id=40";
        private const string EditProfile = "/Templates/Pages/Protected/Profile/EditProfile.aspx?id=41&user=";
        private readonly SiteFixture _site;

        public ProfileSiteTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Clicks a link button (its ID ends the posted name) with the given fields, posting the
        /// boxes that are ticked on the page as a browser would.
        /// </summary>
        private static SiteResponse Click(SiteClient client, string path, SiteResponse page, string button, params string[] fields)
        {
            // SiteClient.PostForm only carries hidden inputs and the given fields, so ticked check
            // boxes are read from the markup and posted again; without this they would arrive
            // unticked. The pattern relies on name, checked and value appearing in that order in
            // the tag.
            var ticked = Regex.Matches(page.Body, "name=\"([^\"]*)\" checked=\"checked\" value=\"([^\"]*)\"").Cast<Match>()
                .SelectMany(m => new[] { m.Groups[1].Value, m.Groups[2].Value });
            return client.Click(path, page, button, fields.Concat(ticked).ToArray());
        }

        /// <summary>Writes an entry in anna's blog and gives the entry page's URL.</summary>
        internal static string WriteEntry(SiteClient anna, string header, string body)
        {
            // A saved entry answers 302, and its Location is the entry page, whose query string
            // ends with the entry ID.
            var written = Click(anna, Write, anna.Get(Write), "linkButtonSubmit", "$textBoxHeader", header, "$editorBody", body);
            Assert.Equal(302, written.Status);
            return written.Location;
        }

        /// <summary>Creates a club as anna, joins it and gives its noticeboard's URL.</summary>
        private static string Noticeboard(SiteClient anna, string name)
        {
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            var created = Click(anna, clubs, anna.Get(clubs), "linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "About " + name);
            // created.Location ends in club=ID, and Split('=').Last() takes the text after the
            // last '=', which is that ID.
            var board = "/Templates/Pages/Protected/Clubs/ClubNoticeboard.aspx?id=9&club=" + created.Location.Split('=').Last();
            // Joins the club that anna has just created, so she is a member of it.
            Click(anna, board, anna.Get(board), "linkButtonJoinClub");
            return board;
        }

        [Fact]
        public void C10_ReadAClubsNoticeboard()
        {
            var anna = _site.SignedIn("anna");
            var board = Noticeboard(anna, "Rowing C10");
            // A fresh club's noticeboard starts empty.
            Assert.Contains("No entries", anna.Get(board).Body);
            // The href is HTML-encoded (&amp;), so it is decoded before being used as a path.
            var write = WebUtility.HtmlDecode(Regex.Match(anna.Get(board).Body, "hyperLinkWriteBlogEntry\" href=\"([^\"]*)\"").Groups[1].Value);
            Assert.EndsWith("&club=" + board.Split('=').Last(), write);
            Click(anna, write, anna.Get(write), "linkButtonSubmit", "$textBoxHeader", "Older", "$editorBody", "First");
            // Two entries are written in order, so "Newest" is the later one.
            Click(anna, write, anna.Get(write), "linkButtonSubmit", "$textBoxHeader", "Newest", "$editorBody", "Training on Monday");

            var page = _site.SignedIn("bob").Get(board).Body;
            // (.|\n)* spans line breaks, so the match only succeeds when Newest comes before Read
            // more, which comes before Older: newest first.
            Assert.Matches("<h2>Newest</h2>(.|\\n)*Read more(.|\\n)*Older", page);
            // bob has not joined this club, and the page gives him no write link.
            Assert.DoesNotContain("hyperLinkWriteBlogEntry", page);
        }

        [Fact]
        public void C11_ReadOneNoticeboardEntry()
        {
            var anna = _site.SignedIn("anna");
            var board = Noticeboard(anna, "Chess C11");
            // Adding &club=ID to the write page makes the entry a noticeboard entry of that club.
            var write = Write + "&club=" + board.Split('=').Last();
            var entry = Click(anna, write, anna.Get(write), "linkButtonSubmit", "$textBoxHeader", "Tournament", "$editorBody", "On Friday").Location;
            // The redirect goes to the noticeboard entry page (page 10), not to the personal blog
            // entry page.
            Assert.StartsWith("/Templates/Pages/Protected/Clubs/ClubNoticeboardEntry.aspx?id=10&entry=", entry);
            Assert.Contains("On Friday", anna.Get(entry).Body);

            var other = Noticeboard(anna, "Go C11").Split('=').Last();
            // The same entry asked for under a different club's ID gives 500, so the entry has to
            // belong to the club in the URL.
            Assert.Equal(500, anna.Get(Regex.Replace(entry, "club=\\d+", "club=" + other)).Status);
        }

        [Fact]
        public void P1_ViewAPersonsProfile()
        {
            var bob = _site.SignedIn("bob");
            var page = bob.Get(Profile + "2");
            Assert.Equal(200, page.Status);
            Assert.Contains("<h1>Anna</h1>", page.Body);
            Assert.Contains("mailto:anna@intranet.local", page.Body);
            Assert.Contains("ProfileBlog.aspx?id=38&user=2", page.Body);
            Assert.DoesNotContain("hyperLinkEditProfile", page.Body);
            // An unknown user ID gives 500 rather than an empty profile.
            Assert.Equal(500, bob.Get(Profile + "999").Status);
        }

        [Fact]
        public void P2_EditMyProfile()
        {
            var bob = _site.SignedIn("bob");
            var form = bob.Get(EditProfile + "3");
            // An empty first name fails validation; the page comes back with 200 and the message,
            // not a redirect.
            var invalid = Click(bob, EditProfile + "3", form, "linkButtonSave", "$textBoxFirstName", "");
            Assert.Equal(200, invalid.Status);
            Assert.Contains("You must enter a first name", invalid.Body);

            // The original form is posted again. In the tag list "sql, ,budgets", the blank tag
            // between the commas is dropped, and the profile shows the rest joined as "sql,
            // budgets".
            var saved = Click(bob, EditProfile + "3", form, "linkButtonSave", "$textBoxPhoneNumber2", "555-0177", "$textBoxCompetenceTag", "sql, ,budgets");
            Assert.Equal(302, saved.Status);
            var profile = bob.Get(saved.Location).Body;
            Assert.Contains("<dd>555-0177</dd>", profile);
            Assert.Contains("<dd>sql, budgets</dd>", profile);
            // bob opening anna's (user 2) edit page is redirected away.
            Assert.Equal(302, bob.Get(EditProfile + "2").Status);
            // carl's seeded wish for e-mails shows ticked.
            Assert.Contains("checkBoxEmailNotification\" checked=\"checked\"", _site.SignedIn("carl").Get(EditProfile + "4").Body);
        }

        [Fact]
        public void P3_UpdateMyStatus()
        {
            var bob = _site.SignedIn("bob");
            var profile = bob.Get(Profile + "3");
            // The status box only appears after the enable postback, so the second click must use
            // the editing response, not the first page.
            var editing = Click(bob, Profile + "3", profile, "linkButtonEnableUpdateStatus");
            var saved = Click(bob, Profile + "3", editing, "linkButtonUpdateStatus", "$textBoxProfileStatus", "At the conference");
            Assert.Contains("At the conference", saved.Body);
            // The profile menu stays after the postbacks.
            Assert.Contains("<li><a href=\"/Templates/Pages/Protected/Profile/ProfileBlog.aspx?id=38&user=3\">Blog</a></li>", saved.Body);

            var seen = _site.SignedIn("anna").Get(Profile + "3").Body;
            Assert.Contains("At the conference", seen);
            // anna sees bob's status but not the control to change it.
            Assert.DoesNotContain("linkButtonEnableUpdateStatus", seen);
        }

        [Fact]
        public void P4_ReadAPersonsBlog()
        {
            var anna = _site.SignedIn("anna");
            WriteEntry(anna, "P4 entry", "Read me");
            var own = anna.Get(Blog + "2").Body;
            Assert.Contains("P4 entry", own);
            // The owner's own blog shows the link to write an entry.
            Assert.Contains("WriteBlogEntry.aspx?id=40", own);

            var other = _site.SignedIn("bob").Get(Blog + "2").Body;
            Assert.Contains("P4 entry", other);
            Assert.DoesNotContain("WriteBlogEntry.aspx", other);
            // admin (user 1) has written nothing, so that blog lists no entries.
            Assert.Contains("No entries", _site.SignedIn("admin").Get(Blog + "1").Body);
        }

        [Fact]
        public void P5_ReadOneBlogEntryWithItsComments()
        {
            var entry = WriteEntry(_site.SignedIn("anna"), "P5 entry", "Comment on me");
            var bob = _site.SignedIn("bob");
            var page = bob.Get(entry);
            Assert.Contains("P5 entry", page.Body);
            Click(bob, entry, page, "linkButtonAddComment", "$textBoxComment", "Nice work");
            Assert.Contains("Nice work", bob.Get(entry).Body);
            // The entry URL with bob's user ID gives 500, since the entry is in anna's blog.
            Assert.Equal(500, bob.Get(entry.Replace("user=2", "user=3")).Status);
        }

        [Fact]
        public void P5_TheNewestCommentsShowPastTwentyFive()
        {
            var anna = _site.SignedIn("anna");
            var entry = WriteEntry(anna, "P5 busy entry", "Talk to me");
            // Adds 26 comments, one per postback, each from a fresh copy of the entry page.
            for (int i = 1; i <= 26; i++)
            {
                Click(anna, entry, anna.Get(entry), "linkButtonAddComment", "$textBoxComment", "Remark " + i + ".");
            }

            var remarks = Regex.Matches(anna.Get(entry).Body, "Remark (\\d+)\\.").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // With 26 comments only the newest 25 show, oldest first: Remark 1 drops out and
            // Remarks 2 to 26 remain in order.
            Assert.Equal(Enumerable.Range(2, 25).Select(i => i.ToString()), remarks);
        }

        [Fact]
        public void P6_WriteABlogEntry()
        {
            var anna = _site.SignedIn("anna");
            var invalid = Click(anna, Write, anna.Get(Write), "linkButtonSubmit", "$textBoxHeader", "", "$editorBody", "");
            Assert.Contains("You need to enter a header", invalid.Body);
            Assert.Contains("You need to enter a body text", invalid.Body);

            var entry = WriteEntry(anna, "Week 12", "Done: the budget.");
            // The entry page is page 39, and the URL carries the blog owner's user ID (anna is 2)
            // and then the entry ID.
            Assert.StartsWith("/Templates/Pages/Protected/Profile/ProfileBlogEntry.aspx?id=39&user=2&entry=", entry);
            Assert.Contains("Done: the budget.", anna.Get(entry).Body);
        }

        [Fact]
        public void P7_EditABlogEntry()
        {
            var anna = _site.SignedIn("anna");
            var entry = WriteEntry(anna, "P7 entry", "First text");
            // The edit link is taken from the entry page; it points to the write page with an
            // entry parameter, and it is HTML-decoded before use.
            var edit = WebUtility.HtmlDecode(Regex.Match(anna.Get(entry).Body, "href=\"([^\"]*WriteBlogEntry[^\"]*entry=[^\"]*)\"").Groups[1].Value);
            var saved = Click(anna, edit, anna.Get(edit), "linkButtonSubmit", "$textBoxHeader", "P7 entry", "$editorBody", "Second text");
            // Saving an edit redirects back to the same entry URL.
            Assert.Equal(entry, saved.Location);
            Assert.Contains("Second text", anna.Get(entry).Body);
            // The edit page without the user parameter gives 500, and bob opening anna's edit page
            // is redirected.
            Assert.Equal(500, anna.Get(edit.Replace("&user=2", "")).Status);
            Assert.Equal(302, _site.SignedIn("bob").Get(edit).Status);
        }

        [Fact]
        public void P8_RemoveABlogEntry()
        {
            var anna = _site.SignedIn("anna");
            var entry = WriteEntry(anna, "P8 entry", "Gone soon");
            // The edit URL is built by hand from the entry ID, which is the last value in the
            // entry URL.
            var edit = Write + "&user=2&entry=" + entry.Split('=').Last();
            var removed = Click(anna, edit, anna.Get(edit), "linkButtonRemove");
            // After removal the redirect goes to the owner's blog list.
            Assert.Equal("/Templates/Pages/Protected/Profile/ProfileBlog.aspx?id=38&user=2", removed.Location);
            Assert.DoesNotContain("P8 entry", anna.Get(removed.Location).Body);
            // The removed entry is also gone from the RSS feed that NewsFeedSiteTests.RssLink
            // finds.
            Assert.DoesNotContain("P8 entry", anna.Get(NewsFeedSiteTests.RssLink(anna)).Body);
        }
    }
}
