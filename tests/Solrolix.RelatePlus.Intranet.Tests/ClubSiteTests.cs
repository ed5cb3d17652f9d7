/*
 * Runs the club jobs against the running site through the shared SiteFixture: each test signs in a
 * user with SignedIn, gets a page, and posts its form back with Click, naming the control that
 * submits and the fields to set. It then checks the status, the redirect Location and the HTML
 * body. Clubs are made through CreateClub, which posts the club root's form and reads the new club
 * ID from the redirect. Names carry a random Guid suffix so that body checks match only the club
 * the test made. PostLogo builds a multipart post by hand to send a file. The Collection attribute
 * makes xUnit share the fixture with every class in the "Site" collection and run none of them in
 * parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The club jobs (jobs.md C1-C9) on the running site, over HTTP: page 7 is the club root
    /// (categories Sports 29, Culture 30), 8 the club page, 11 its member list, 20 its edit page;
    /// users admin 1, anna 2, bob 3.
    /// </summary>
    [Collection("Site")]
    public class ClubSiteTests
    {
        /// <summary>
        /// The club root, page 7. Its URL already carries "?id=7", so further query parts are added
        /// with "&amp;".
        /// </summary>
        private const string Clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
        private readonly SiteFixture _site;

        public ClubSiteTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// page names the template together with its own id query, so "SingleClub.aspx?id=8" and
        /// club "42" give "/Templates/Pages/Protected/Clubs/SingleClub.aspx?id=8&amp;club=42".
        /// </summary>
        private static string ClubPage(string page, string club)
        {
            return "/Templates/Pages/Protected/Clubs/" + page + "&club=" + club;
        }

        /// <summary>Creates a club through the form on the club root (anna's by default) and gives its ID.</summary>
        private string CreateClub(string name, SiteClient client = null, params string[] fields)
        {
            // With no client given, the club is created as anna.
            client = client ?? _site.SignedIn("anna");
            // The extra fields are added to header and description as alternating name/value
            // pairs, for example "$checkBoxHidden", "on".
            var created = client.Click(Clubs, client.Get(Clubs), "$linkButtonSubmit", new[] { "$textBoxHeader", name, "$textBoxDescription", "About " + name }.Concat(fields).ToArray());
            // A successful create redirects. A form that fails validation comes back with 200 and
            // stops here.
            Assert.Equal(302, created.Status);
            // Group 1 is the club ID at the end of the Location, so
            // ".../SingleClub.aspx?id=8&club=42" gives "42". If there is no match, the result is
            // an empty string.
            return Regex.Match(created.Location, "SingleClub\\.aspx\\?id=8&club=(\\d+)$").Groups[1].Value;
        }

        /// <summary>Posts the create form with a logo file, multipart as a browser does.</summary>
        private static SiteResponse PostLogo(SiteFixture site, SiteClient client, SiteResponse page, string name, string fileName)
        {
            // Reflection reads the client's private cookie container so that the hand-built
            // request carries the same sign-in.
            var cookies = (CookieContainer)typeof(SiteClient).GetField("_cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
            // The regex copies the page's hidden inputs only when their attributes come in the
            // order type, name, id, value. ToDictionary throws if two of them share a name.
            var fields = Regex.Matches(page.Body, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            // The form fields go by their full names under the content placeholder. Setting
            // __EVENTTARGET to the submit link button makes the post count as a click on it.
            string prefix = "ctl00$contentPlaceHolderPageContent$clubForm$";
            fields["__EVENTTARGET"] = prefix + "linkButtonSubmit";
            fields[prefix + "textBoxHeader"] = name;
            fields[prefix + "textBoxDescription"] = "About " + name;
            // Each field becomes one part after the boundary "b". The file part holds the fixed
            // bytes "logo", and "--b--" closes the body.
            var body = new StringBuilder();
            foreach (var field in fields)
            {
                body.Append("--b\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            }
            body.Append("--b\r\nContent-Disposition: form-data; name=\"" + prefix + "fileUploadClubPhoto\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\nlogo\r\n--b--\r\n");

            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + Clubs);
            request.CookieContainer = cookies;
            // Redirects are not followed, so a redirect shows up as its own status.
            request.AllowAutoRedirect = false;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=b";
            byte[] data = Encoding.UTF8.GetBytes(body.ToString());
            using (var stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            // HttpWebRequest throws a WebException for error status codes, so this only returns
            // responses below 400.
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return new SiteResponse { Status = (int)response.StatusCode, Body = reader.ReadToEnd() };
            }
        }

        [Fact]
        public void C1_BrowseClubsAndFilterByCategory()
        {
            // The name gets 8 hex characters from a Guid so that the checks below can't match
            // another club.
            string name = "Choir " + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Ticks item 1 of the category check box list with the value "30", which the class
            // summary gives as Culture.
            CreateClub(name, null, "$checkBoxListCategories$1", "30");
            var anna = _site.SignedIn("anna");

            Assert.Contains(name, anna.Get(Clubs).Body);
            // A filter value has the form "<name>__c<category ID>". The Culture filter also works
            // on the root URL without the id, Sports leaves the club out, and an unknown category
            // ID 999 lists the club again, as with no filter.
            Assert.Contains(name, anna.Get("/Templates/Pages/Protected/Clubs/Clubs.aspx?filter=Culture__c30").Body);
            Assert.DoesNotContain(name, anna.Get(Clubs + "&filter=Sports__c29").Body);
            Assert.Contains(name, anna.Get(Clubs + "&filter=Nothing__c999").Body);
        }

        [Fact]
        public void C2_CreateAClubWithChecksOfNameAndPhoto()
        {
            var anna = _site.SignedIn("anna");
            var page = anna.Get(Clubs);

            // Posting an empty name gives no redirect: the page comes back with the message and
            // the form marked invalid.
            var noName = anna.Click(Clubs, page, "$linkButtonSubmit", "$textBoxHeader", "", "$textBoxDescription", "Monthly reads");
            Assert.Equal(200, noName.Status);
            Assert.Contains("You need to enter a name", noName.Body);
            Assert.Contains("articleForm invalid", noName.Body);

            // A photo named with the .exe ending is rejected by the photo validator, and the page
            // comes back with 200.
            var badPhoto = PostLogo(_site, anna, page, "Book club", "logo.exe");
            Assert.Equal(200, badPhoto.Status);
            Assert.Matches("customValidatorClubPhoto\"[^>]*>Invalid photo<", badPhoto.Body);

            // The club page shows the description "About ..." that CreateClub set.
            string club = CreateClub("Book club " + Guid.NewGuid().ToString("N").Substring(0, 8), anna);
            Assert.Contains("About Book club", anna.Get(ClubPage("SingleClub.aspx?id=8", club)).Body);
        }

        [Fact]
        public void C3_EditAClub()
        {
            string club = CreateClub("Readers " + Guid.NewGuid().ToString("N").Substring(0, 8));
            string edit = ClubPage("ClubEdit.aspx?id=20", club);
            var anna = _site.SignedIn("anna");

            // Only the header is sent. After the redirect, the page at Location shows the new
            // header as its heading.
            var saved = anna.Click(edit, anna.Get(edit), "$linkButtonSubmit", "$textBoxHeader", "Book circle " + club);
            Assert.Equal(302, saved.Status);
            Assert.Contains("<h1>Book circle " + club + "</h1>", anna.Get(saved.Location).Body);
            // bob, who did not create the club, is sent to the login page with accessDenied=1.
            Assert.Contains("Login.aspx?accessDenied=1", _site.SignedIn("bob").Get(edit).Location);
        }

        [Fact]
        public void C3_AHiddenClubStaysHiddenWhenEdited()
        {
            // The club root in CMS edit mode. The admin sets its ClosedClubs property to True, and
            // the finally sets it back to False, so other tests run with it False.
            const string root = "/UI/edit/EditPage.aspx?id=7";
            var admin = _site.SignedIn("admin");
            Assert.Equal(200, admin.PostForm(root, admin.Get(root), "ClosedClubs$text", "True", "save", "Save").Status);
            try
            {
                string name = "Secret " + Guid.NewGuid().ToString("N").Substring(0, 8);
                // Ticking "$checkBoxHidden" creates the club hidden.
                string club = CreateClub(name, null, "$checkBoxHidden", "on");
                string edit = ClubPage("ClubEdit.aspx?id=20", club);
                var anna = _site.SignedIn("anna");

                Assert.Equal(302, anna.Click(edit, anna.Get(edit), "$linkButtonSubmit", "$textBoxHeader", name + " renamed").Status);
                // The old name is a prefix of the new header, so this one check covers both names:
                // bob, not a member, sees neither on the list.
                Assert.DoesNotContain(name, _site.SignedIn("bob").Get(Clubs).Body);
            }
            finally
            {
                admin.PostForm(root, admin.Get(root), "ClosedClubs$text", "False", "save", "Save");
            }
        }

        [Fact]
        public void C4_DeleteAClub()
        {
            string name = "Gone " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string club = CreateClub(name);
            string edit = ClubPage("ClubEdit.aspx?id=20", club);
            var anna = _site.SignedIn("anna");

            // Removing the club redirects to the club root, the list no longer shows it, and its
            // home page then gives 500.
            var removed = anna.Click(edit, anna.Get(edit), "$linkButtonRemove");
            Assert.Equal(302, removed.Status);
            Assert.Equal(Clubs, removed.Location);
            Assert.DoesNotContain(name, anna.Get(Clubs).Body);
            Assert.Equal(500, anna.Get(ClubPage("SingleClub.aspx?id=8", club)).Status);
        }

        [Fact]
        public void C5_OpenAClubsHomePage()
        {
            string name = "Hikers " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string club = CreateClub(name);
            var bob = _site.SignedIn("bob");

            // bob is neither author nor member but can open this club's home page. He gets no edit
            // link.
            var home = bob.Get(ClubPage("SingleClub.aspx?id=8", club));
            Assert.Equal(200, home.Status);
            Assert.Contains("<h1>" + name + "</h1>", home.Body);
            Assert.Contains("ClubMembers.aspx?id=11&club=" + club + "\">Members</a>", home.Body);
            Assert.DoesNotContain("hyperLinkEditClub", home.Body);
            // In the site's frame: the main menu, and the breadcrumbs ending with the club (CM8, CM9).
            Assert.Contains("<ul id=\"mainMenu\">", home.Body);
            // The breadcrumbs run Start, Clubs, then the club's name as plain text in the last
            // item.
            Assert.Matches("<ul id=\"breadcrumbs\"><li>.*Start</a></li><li>.*Clubs</a></li><li>" + name + "</li></ul>", home.Body);
            // An unknown club ID gives a server error, 500.
            Assert.Equal(500, bob.Get(ClubPage("SingleClub.aspx?id=8", "999999")).Status);
        }

        [Fact]
        public void C6_C7_JoinAndLeaveAClub()
        {
            string club = CreateClub("Runners " + Guid.NewGuid().ToString("N").Substring(0, 8));
            string home = ClubPage("SingleClub.aspx?id=8", club);
            var bob = _site.SignedIn("bob");

            // Joining and leaving each post back and redirect. The page then shows the other
            // button, and the member list shows or drops Bob.
            Assert.Equal(302, bob.Click(home, bob.Get(home), "$linkButtonJoinClub").Status);
            var joined = bob.Get(home);
            Assert.Contains("linkButtonLeaveClub", joined.Body);
            Assert.Contains("is now a member of", joined.Body);
            Assert.Contains("/>Bob</a>", bob.Get(ClubPage("ClubMembers.aspx?id=11", club)).Body);

            Assert.Equal(302, bob.Click(home, joined, "$linkButtonLeaveClub").Status);
            Assert.Contains("linkButtonJoinClub", bob.Get(home).Body);
            Assert.DoesNotContain("/>Bob</a>", bob.Get(ClubPage("ClubMembers.aspx?id=11", club)).Body);
        }

        [Fact]
        public void C8_C9_AddMembersAndListThemWithPaging()
        {
            string club = CreateClub("Cyclists " + Guid.NewGuid().ToString("N").Substring(0, 8));
            string members = ClubPage("ClubMembers.aspx?id=11", club);
            var admin = _site.SignedIn("admin");
            // bob does not get the add button on the member list.
            Assert.DoesNotContain("linkButtonAdd", _site.SignedIn("bob").Get(members).Body);

            // Adding with nothing selected still redirects but adds no one, so the list stays
            // empty.
            Assert.Equal(302, admin.Click(members, admin.Get(members), "$linkButtonAdd").Status);
            Assert.Contains("There are no members to display", admin.Get(members).Body);

            // "2,3,x,3" holds anna's and bob's IDs, a non-number and a repeat. The add still
            // redirects, both names are listed, and Bob is not on page 2 either.
            Assert.Equal(302, admin.Click(members, admin.Get(members), "$linkButtonAdd", "selectMembersToAdd", "2,3,x,3").Status);
            var list = admin.Get(members).Body;
            Assert.Contains(">Anna</a>", list);
            Assert.Contains(">Bob</a>", list);
            Assert.DoesNotContain(">Bob</a>", admin.Get(members + "&p=2").Body);
            // Asking for the member list with no club in the query gives 500.
            Assert.Equal(500, admin.Get("/Templates/Pages/Protected/Clubs/ClubMembers.aspx?id=11").Status);
        }
    }
}
