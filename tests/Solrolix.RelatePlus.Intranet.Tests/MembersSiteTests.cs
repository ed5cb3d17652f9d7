/*
 * Drives the members page, the shared master-page controls, the test client pages and the
 * edit-mode page properties through HTTP clients from the shared site fixture, asserting on status
 * codes, redirect locations and HTML fragments. Tests that create clubs, bookmarks, links or pages
 * add a random eight-hex-digit suffix to the names, so repeated runs against the same site never
 * find an earlier item by mistake. Postback buttons are found by regex in the fetched HTML and
 * then posted back. The edit-mode helpers CreatePage, SaveEdit and SetCategoryRootPath each fetch
 * the form they post.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The members page, the common controls of the standard master page and the test clients (jobs.md M1, CM4-CM10,
    /// T1-T5) on the running site, over HTTP; page 33 is the co-workers page of the seeded App_Data/pages.xml,
    /// categories those of community.xml (25 Finance, 23 Accountant).
    /// </summary>
    [Collection("Site")]
    public class MembersSiteTests
    {
        /// <summary>
        /// Every test appends its query parameters to this path with '&amp;', because it already
        /// carries the page id.
        /// </summary>
        private const string Members = "/Templates/Pages/Protected/Members.aspx?id=33";
        /// <summary>
        /// This is the shared fixture of the Site collection. xUnit runs that collection's tests
        /// one after another against it, so a bookmark, link or setting one test leaves behind is
        /// visible to later ones.
        /// </summary>
        private readonly SiteFixture _site;

        public MembersSiteTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>The name of the remove button in the list item that holds the given text.</summary>
        private static string RemoveButtonOf(string body, string text)
        {
            // The capture is the control name between the HTML-encoded quotes of the first
            // __doPostBack after the text's closing </a>. For 'Expense form 1a2b3c4d</a> <a
            // href="javascript:__doPostBack(&#39;ctl00$x$remove&#39;,...' it yields
            // 'ctl00$x$remove'. When nothing matches, the group value is an empty string, which
            // CM6 uses to prove that a user sees no remove button.
            return Regex.Match(body, Regex.Escape(text) + "</a>\\s*<a[^>]*__doPostBack\\(&#39;([^&]*)&#39;").Groups[1].Value;
        }

        [Fact]
        public void M1_CoWorkersAreListedAndFilteredByUnitTitleOrClub()
        {
            // Anna's unfiltered list must show both her and Bob; each filtered list then drops
            // whoever lacks the category.
            var anna = _site.SignedIn("anna");

            var all = anna.Get(Members).Body;
            Assert.Contains("<h1>Co-workers</h1>", all);
            Assert.Contains("/>Anna</a>", all);
            Assert.Contains("/>Bob</a>", all);
            // A filter value is a name, '__c' and a category id. Only Bob is in Finance (25), and
            // Anna is not an Accountant (23).
            var finance = anna.Get(Members + "&filter=Finance__c25").Body;
            Assert.Contains("<h1>Co-workers in Finance</h1>", finance);
            Assert.Contains("/>Bob</a>", finance);
            Assert.DoesNotContain("/>Anna</a>", finance);
            Assert.DoesNotContain("/>Anna</a>", anna.Get(Members + "&filter=Accountant__c23").Body);
            // An unknown category id does not narrow the list, so Anna is still shown.
            Assert.Contains("/>Anna</a>", anna.Get(Members + "&filter=Nothing__c999").Body);

            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            // The club name gets a unique suffix so that the heading check below matches only this
            // club.
            string name = "Chess " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var created = anna.Click(clubs, anna.Get(clubs), "$linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "About " + name);
            // Creating the club answers with a redirect to the new club's page. Posting its join
            // button there must redirect again.
            Assert.Equal(302, anna.Click(created.Location, anna.Get(created.Location), "$linkButtonJoinClub").Status);
            // The club id is taken from the club=N parameter of that Location.
            string club = Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            // Club filters use '__w' and the club id. The text before '__' is a placeholder here,
            // yet the heading must still show the club's real name.
            var ofClub = anna.Get(Members + "&filter=x__w" + club).Body;
            Assert.Contains("<h1>Co-workers in " + name + "</h1>", ofClub);
            Assert.Contains("/>Anna</a>", ofClub);
            // Only Anna joined, so Bob must not be listed.
            Assert.DoesNotContain("/>Bob</a>", ofClub);
        }

        [Fact]
        public void CM4_CM5_ABookmarkOfTheCurrentPageIsAddedAndRemoved()
        {
            var bob = _site.SignedIn("bob");
            string name = "Expense form " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // Posting the bookmark button without a name must show the validation message instead
            // of adding a bookmark.
            var empty = bob.Click(Members, bob.Get(Members), "$linkButtonBookmark");
            Assert.Contains("You need to enter a name", empty.Body);
            var added = bob.Click(Members, bob.Get(Members), "$linkButtonBookmark", "$textBoxName", name);
            // The bookmark links to the exact URL of the page it was made on.
            Assert.Contains("href=\"/Templates/Pages/Protected/Members.aspx?id=33\">" + name + "</a>", added.Body);
            Assert.Contains(name, bob.Get(Members).Body);
            // Bookmarks are per user: Anna's copy of the page must not show Bob's.
            Assert.DoesNotContain(name, _site.SignedIn("anna").Get(Members).Body);

            // A fresh page is fetched so that the remove button's name is read from the same page
            // that is then posted back.
            var page = bob.Get(Members);
            var removed = bob.Click(Members, page, RemoveButtonOf(page.Body, name));
            Assert.DoesNotContain(name, removed.Body);
            Assert.DoesNotContain(name, bob.Get(Members).Body);
        }

        [Fact]
        public void CM6_CM7_AdminsAddAndRemoveGlobalExternalLinks()
        {
            var admin = _site.SignedIn("admin");
            var anna = _site.SignedIn("anna");
            string name = "Travel portal " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // A non-admin gets no save control at all.
            Assert.DoesNotContain("linkButtonSave", anna.Get(Members).Body);
            // With the name or the URL missing, the post answers 200 rather than the redirect a
            // save gives, and nothing is stored.
            var noName = admin.Click(Members, admin.Get(Members), "$linkButtonSave", "$textBoxLinkUrl", "http://travel.example");
            var noUrl = admin.Click(Members, admin.Get(Members), "$linkButtonSave", "$textBoxLinkName", name);
            Assert.Equal(200, noName.Status);
            Assert.Equal(200, noUrl.Status);
            Assert.DoesNotContain(name, admin.Get(Members).Body);
            // With both fields present, the link is saved and the response is a redirect.
            Assert.Equal(302, admin.Click(Members, admin.Get(Members), "$linkButtonSave", "$textBoxLinkName", name, "$textBoxLinkUrl", "http://travel.example").Status);
            var seen = anna.Get(Members).Body;
            Assert.Contains("href=\"http://travel.example\">" + name + "</a>", seen);
            // Anna sees the link but no remove button after it.
            Assert.Empty(RemoveButtonOf(seen, name));

            var page = admin.Get(Members);
            // The admin's removal also ends in a redirect and hides the link from other users.
            Assert.Equal(302, admin.Click(Members, page, RemoveButtonOf(page.Body, name)).Status);
            Assert.DoesNotContain(name, anna.Get(Members).Body);
        }

        [Fact]
        public void CM8_CM9_CM10_MenusBreadcrumbsProfileLinkAndLogOut()
        {
            var anna = _site.SignedIn("anna");

            var page = anna.Get(Members);
            Assert.Equal("text/html; charset=utf-8", page.ContentType);
            // The avatar path, with width and height in its file name, is read from the page and
            // fetched; it must answer 200.
            Assert.Equal(200, anna.Get(Regex.Match(page.Body, "/images/default/user_w\\d+h\\d+\\.png").Value).Status);
            Assert.Contains("<li class=\"\"><a href=\"/Templates/Pages/Protected/Start/Start.aspx?id=1\">Start</a></li>", page.Body);
            Assert.Contains("<li class=\"menuNode\"><a href=\"/Templates/Pages/SystemPages/MenuNode.aspx?id=34\">Company</a></li>", page.Body);
            // A regex is used because the breadcrumb anchor may carry other attributes before
            // href. The current page is plain text, not a link.
            Assert.Matches("<ul id=\"breadcrumbs\"><li><a [^>]*href=\"/Templates/Pages/Protected/Start/Start.aspx\\?id=1\">Start</a></li><li>Co-workers</li></ul>", page.Body);
            // Anna is user 2 in the seeded data. Both her profile and settings links carry that
            // id, with '&' HTML-encoded.
            Assert.Contains("href=\"/Templates/Pages/Protected/Profile/Profile.aspx?id=37&amp;user=2\">Anna</a>", page.Body);
            Assert.Contains("href=\"/Templates/Pages/Protected/Profile/EditProfile.aspx?id=41&amp;user=2\">Settings</a>", page.Body);

            // Logging out redirects to the login page, and after that the same client is
            // redirected there from a protected page.
            var loggedOut = anna.Click(Members, page, "$linkButtonLogOut");
            Assert.Equal(302, loggedOut.Status);
            Assert.Contains("/Templates/Pages/Login.aspx", loggedOut.Location);
            Assert.Contains("/Templates/Pages/Login.aspx", anna.Get(Members).Location);
        }

        [Fact]
        public void T1_T5_TheTestClientsDoWhatTheyPrint()
        {
            // The client is built directly rather than through SignedIn, and it calls each test
            // client page.
            var client = new SiteClient(_site);

            Assert.Equal(200, client.Get("/TestClients/FixSecurity.aspx").Status);
            Assert.Equal(200, client.Get("/TestClients/SecuritySetup.aspx").Status);
            // The pattern accepts any greeting text, so it holds whatever value the HelloWorld
            // setting currently has.
            Assert.Matches("^Getting Hello World: [^<]*milliseconds:\\d+", client.Get("/TestClients/SettingsTest.aspx").Body);
            var thrown = client.Get("/TestClients/ThrowException.aspx");
            // An exception thrown by the page must reach the client as a 500 with the friendly
            // message.
            Assert.Equal(500, thrown.Status);
            Assert.Contains("Something went wrong", thrown.Body);
            Assert.StartsWith("Update done", client.Get("/TestClients/UpdateIndex.aspx").Body);
        }
        /// <summary>Creates a page of the named type under the parent in the edit mode stand-in; returns its edit URL.</summary>
        private static string CreatePage(SiteClient admin, int parent, string type, string name)
        {
            string path = "/UI/edit/CreatePage.aspx?parent=" + parent;
            var form = admin.Get(path);
            // The page type id comes from the option whose text is exactly the type name. It is
            // empty if no option matches.
            string typeId = Regex.Match(form.Body, "<option value=\"(\\d+)\">" + Regex.Escape(type) + "<").Groups[1].Value;
            var created = admin.PostForm(path, form, "name", name, "pageType", typeId, "save", "Save");
            Assert.Equal(302, created.Status);
            // The redirect Location is relative to /UI/edit/, which is why that prefix is added.
            return "/UI/edit/" + created.Location;
        }

        /// <summary>
        /// Posts the edit form at the path with the given alternating name/value pairs plus the
        /// save button pair. For fields {"textBoxRoot", "x"} the post carries textBoxRoot=x and
        /// save=Save. The form is fetched afresh first, and the response is returned unchecked.
        /// </summary>
        private static SiteResponse SaveEdit(SiteClient admin, string path, params string[] fields)
        {
            var all = new string[fields.Length + 2];
            fields.CopyTo(all, 0);
            all[fields.Length] = "save";
            all[fields.Length + 1] = "Save";
            return admin.PostForm(path, admin.Get(path), all);
        }

        private static void SetCategoryRootPath(SiteClient admin, string editPath, string root)
        {
            // The edit page's settings link is a relative '?settings=...' href with '&' encoded as
            // '&amp;'. It is decoded and appended to EditPage.aspx to give a path that can be
            // posted.
            string settings = "/UI/edit/EditPage.aspx" + WebUtility.HtmlDecode(Regex.Match(admin.Get(editPath).Body, "href=\"(\\?settings=[^\"]*)\"").Groups[1].Value);
            // A settings save is expected to answer 200.
            Assert.Equal(200, SaveEdit(admin, settings, "textBoxRoot", root).Status);
        }

        [Fact]
        public void ST1_ST2_ASettingChangedInEditModeTakesEffectAndAllAreListed()
        {
            const string edit = "/UI/edit/EditPage.aspx?id=45";
            var admin = _site.SignedIn("admin");
            string hello = "Hello " + Guid.NewGuid().ToString("N").Substring(0, 8);

            // Non-admins are sent to the login page from edit mode.
            Assert.Contains("/Templates/Pages/Login.aspx", _site.SignedIn("anna").Get(edit).Location);
            SaveEdit(admin, edit, "HelloWorld$text", hello);
            // The new value must show at once, with no separator before 'milliseconds:'.
            Assert.StartsWith("Getting Hello World: " + hello + "milliseconds:", admin.Get("/TestClients/SettingsTest.aspx").Body);
            var listed = admin.Get("/Templates/Pages/SystemPages/SettingsPage.aspx?id=45").Body;
            Assert.Contains("HelloWorld: " + hello + "<br />", listed);
            Assert.Contains("ImageAllowedExtensions: jpg,jpeg,png,gif<br />", listed);
            Assert.Contains("ProtectedPagesStart: 1<br />", listed);
            // Restores the greeting for the other tests that share the site. The listing must
            // still show the other settings afterwards.
            SaveEdit(admin, edit, "HelloWorld$text", "Hello World!");
            Assert.Contains("ProtectedPagesStart: 1<br />", admin.Get("/Templates/Pages/SystemPages/SettingsPage.aspx?id=45").Body);
        }

        [Fact]
        public void CP1_AClubIsPickedForAPageProperty()
        {
            var anna = _site.SignedIn("anna");
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            string name = "Sailing " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var created = anna.Click(clubs, anna.Get(clubs), "$linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", "About " + name);
            string club = Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            var admin = _site.SignedIn("admin");
            string page = CreatePage(admin, 1, "Specific Club - Documents", "Club documents " + club);

            // A new page of this type starts with the -1 'Select club' entry selected.
            Assert.Contains("<option selected=\"selected\" value=\"-1\">Select club</option>", admin.Get(page).Body);
            SaveEdit(admin, page, "AssociatedClub$dropDownListClubs", club);
            // After saving, the club's option is selected and labelled with its name and id.
            Assert.Contains("<option selected=\"selected\" value=\"" + club + "\">" + name + " (ID: " + club + ")</option>", admin.Get(page).Body);
        }

        [Fact]
        public void CP2_CP4_OneCategoryIsPickedUnderTheRootPathOrAllWithoutOne()
        {
            var admin = _site.SignedIn("admin");
            string list = CreatePage(admin, 1, "Editorial List", "Edit list " + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Without a root path, the picker offers the whole tree from Editorial/.
            Assert.Contains("<option value=\"Editorial/\">Editorial</option>", admin.Get(list).Body);

            // The spaces around the root path must not matter: the picker narrows to
            // Editorial/News.
            SetCategoryRootPath(admin, list, " Editorial/News ");
            var narrowed = admin.Get(list).Body;
            Assert.DoesNotContain("<option value=\"Editorial/\">", narrowed);
            Assert.Contains("<option value=\"Editorial/News/Company/\">Company</option>", narrowed);
            // Category values are full paths ending in '/'.
            SaveEdit(admin, list, "RootCategory$select", "Editorial/News/Products/");
            Assert.Contains("<option selected=\"selected\" value=\"Editorial/News/Products/\">Products</option>", admin.Get(list).Body);

            // An empty root path brings the whole tree back.
            SetCategoryRootPath(admin, list, "");
            Assert.Contains("<option value=\"Editorial/\">Editorial</option>", admin.Get(list).Body);
        }

        [Fact]
        public void CP3_SeveralCategoriesArePickedFromTheListsRoot()
        {
            var admin = _site.SignedIn("admin");
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            string list = CreatePage(admin, 1, "Editorial List", "Edit list " + tag);
            // The list's root category becomes Editorial/, which decides what its child pages may
            // pick.
            SaveEdit(admin, list, "RootCategory$select", "Editorial/");
            // The list's page id is the text after the first '=' of its edit URL, so
            // '...EditPage.aspx?id=57' gives 57. The news page is created under that list.
            string news = CreatePage(admin, int.Parse(list.Split('=')[1]), "Editorial/News", "Edit news " + tag);
            // The same page type outside the list has no categories to offer.
            Assert.Contains("(No categories available to choose from)", admin.Get(CreatePage(admin, 1, "Editorial/News", "Loose news " + tag)).Body);

            var form = admin.Get(news).Body;
            // Checkbox values are category ids: 17 (News) and 3 (Social) are offered, but Company
            // is not.
            Assert.Matches("value=\"17\" /><label[^>]*>News</label>", form);
            Assert.Matches("value=\"3\" /><label[^>]*>Social</label>", form);
            Assert.DoesNotContain(">Company</label>", form);
            // Checkbox names are read by their value and posted with 'on', the value browsers send
            // for a checked box that has none of its own.
            SaveEdit(admin, news, Regex.Match(form, "name=\"([^\"]*)\" value=\"17\"").Groups[1].Value, "on", Regex.Match(form, "name=\"([^\"]*)\" value=\"3\"").Groups[1].Value, "on");
            var saved = admin.Get(news).Body;
            Assert.Matches("checked=\"checked\" value=\"17\"", saved);
            Assert.Matches("checked=\"checked\" value=\"3\"", saved);
            // Category 2 was not posted, so it stays unchecked.
            Assert.DoesNotMatch("checked=\"checked\" value=\"2\"", saved);
        }
    }
}
