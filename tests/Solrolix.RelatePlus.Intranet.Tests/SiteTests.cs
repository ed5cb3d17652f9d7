/*
 * Checks the site's start-up behaviour in two ways. Most tests drive a SiteClient over HTTP
 * against the fixture's running site and check status codes, redirect targets and page text. S3
 * instead loads the built web assembly into this process and calls its page-import handler
 * directly, after TestHost.InitializeSite has set up the providers, start page and category roots.
 * Being in the "Site" collection, these tests share one fixture instance and do not run in
 * parallel with each other.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Core;
using EPiServer.Enterprise;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The site-start jobs (jobs.md S1-S6) on the running site, over HTTP; page IDs are those of
    /// the seeded App_Data/pages.xml (34 and 36 menu nodes, 35 the first one's child, 45 the settings).
    /// </summary>
    [Collection("Site")]
    public class SiteTests
    {
        /// <summary>
        /// S1, S2 and S4 read this page because its body prints the settings values, and a
        /// signed-out request is redirected away from it.
        /// </summary>
        private const string SettingsPage = "/Templates/Pages/SystemPages/SettingsPage.aspx?id=45";
        private readonly SiteFixture _site;

        public SiteTests(SiteFixture site)
        {
            _site = site;
        }

        /// <summary>
        /// Delegates to the fixture, so every test except S4 starts already signed in rather than
        /// going through the login form.
        /// </summary>
        private SiteClient SignedIn(string userName = "anna")
        {
            return _site.SignedIn(userName);
        }

        [Fact]
        public void S1_ApplicationStartRegistersTheProviders()
        {
            // The settings provider is asked on every request (Setup), the page shows the settings.
            var page = SignedIn().Get(SettingsPage);
            Assert.Equal(200, page.Status);
            Assert.Contains("SearchPage: ", page.Body);
        }

        [Fact]
        public void S2_FirstRequestRunsSetupOnce()
        {
            var client = SignedIn();
            // Captures the three IDs as one matched string, such as "GlobalImageGalleryID: 3<br
            // />GlobalCalendarID: 4<br />GlobalForumRoomID: 5"; if the markup differs, Value is
            // empty and the next assertion fails.
            string first = Regex.Match(client.Get(SettingsPage).Body, "GlobalImageGalleryID: (\\d+)<br />GlobalCalendarID: (\\d+)<br />GlobalForumRoomID: (\\d+)").Value;
            // Each ID must start with a nonzero digit, so a missing or zero gallery, calendar or
            // room ID fails the test.
            Assert.Matches("GalleryID: [1-9].*CalendarID: [1-9].*RoomID: [1-9]", first);
            // A second request must show identical IDs; if Setup ran again and created new
            // objects, the numbers would differ and this containment check would fail.
            Assert.Contains(first, client.Get(SettingsPage).Body);
        }

        [Fact]
        public void S3_ImportedEditorialRootGetsItsRootCategory()
        {
            // In process: the site's PageImported handler, on this process's stand-in stores.
            TestHost.InitializeSite();
            // The Global class is reached by loading the compiled site assembly from the fixture's
            // root directory, because its handler is non-public.
            var web = Assembly.LoadFrom(Path.Combine(_site.RootDirectory, "Solrolix.RelatePlus.Intranet.Web.Templates/bin/site/bin/Solrolix.RelatePlus.Intranet.Web.Templates.dll"));
            var global = System.Activator.CreateInstance(web.GetType("Solrolix.RelatePlus.Intranet.Web.Global"));
            var method = global.GetType().GetMethod("DataImporter_PageImported", BindingFlags.Instance | BindingFlags.NonPublic);
            // Binds the private instance method to a fresh Global object so it can be attached to
            // DataImporter's static event like any handler.
            var handler = (PageImportedEventHandler)System.Delegate.CreateDelegate(typeof(PageImportedEventHandler), global, method);
            var page = TestHost.NewPage<EditorialListPageType>(PageReference.StartPage);
            page.PageName = "S3 news";
            // The category path the handler is expected to create when this editorial list page is
            // imported.
            page["RootCategory"] = "Editorial/S3/";
            DataImporter.PageImported += handler;
            try
            {
                // An import flagged IsTest must not create the category, so the null check proves
                // the handler skips test imports.
                new DataImporter { IsTest = true }.Import(page);
                Assert.Null(CategoryHandler.Instance.GetCategory("Editorial/S3/"));
                // A real import of the same page then creates the category.
                new DataImporter().Import(page);
                Assert.NotNull(CategoryHandler.Instance.GetCategory("Editorial/S3/"));
            }
            finally
            {
                // Detaching in finally stops the static event from calling this handler during
                // later imports in the same process, even when an assertion fails.
                DataImporter.PageImported -= handler;
            }
        }

        [Fact]
        public void S4_SignedOutGoesToLoginAndSigningInBringsThePage()
        {
            var client = new SiteClient(_site);
            var denied = client.Get(SettingsPage);
            // Signed out, the settings page answers with a redirect to the login page carrying
            // accessDenied=1.
            Assert.Equal(302, denied.Status);
            Assert.Equal("/Templates/Pages/Login.aspx?accessDenied=1", denied.Location);

            // A bad password re-renders the login form with status 200 and its failure text
            // instead of redirecting.
            var wrong = client.SignIn("anna", "wrong");
            Assert.Equal(200, wrong.Status);
            Assert.Contains("Your login attempt was not successful", wrong.Body);

            // A successful sign-in redirects, and the same client then carries the session on to
            // the settings page.
            Assert.Equal(302, client.SignIn("admin", "admin").Status);
            var page = client.Get(SettingsPage);
            Assert.Equal(200, page.Status);
            Assert.Matches("<title>\\s*Settings\\s*</title>", page.Body);
        }

        [Fact]
        public void S5_MenuNodeRedirectsToItsFirstChildOrTheStartPage()
        {
            var client = SignedIn();
            // Node 34 has child 35, so it redirects there; node 36 has no child and falls back to
            // the start page, ID 1.
            Assert.Equal("/Templates/Pages/Protected/Editorial/EditorialList.aspx?id=35", client.Get("/Templates/Pages/SystemPages/MenuNode.aspx?id=34").Location);
            Assert.Equal("/Templates/Pages/Protected/Start/Start.aspx?id=1", client.Get("/Templates/Pages/SystemPages/MenuNode.aspx?id=36").Location);
        }

        [Fact]
        public void S6_ErrorAndNotFoundPages()
        {
            var client = SignedIn();
            Assert.Contains("Something went wrong, sorry.", client.Get("/Templates/Pages/Error.aspx").Body);
            // ID 999 is not among the seeded pages, so this request fails and is served the error
            // text with status 500; the direct request above checks only the text.
            var error = client.Get("/Templates/Pages/SystemPages/Empty.aspx?id=999");
            Assert.Equal(500, error.Status);
            Assert.Contains("Something went wrong, sorry.", error.Body);
            // An unknown .aspx path gets status 404 with the not-found text.
            var missing = client.Get("/Templates/Pages/NoSuchPage.aspx");
            Assert.Equal(404, missing.Status);
            Assert.Contains("Page could not be found", missing.Body);
        }
    }
}
