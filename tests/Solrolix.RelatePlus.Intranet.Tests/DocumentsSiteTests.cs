/*
 * Drives the documents list of the running site over raw HTTP, as a browser would. Each test signs
 * in a client from the shared site fixture, uploads files under fresh names, then reads the
 * rendered page back and checks titles, validator messages, the feed, versions or file contents.
 * Post builds a multipart/form-data postback from a page fetched beforehand: it copies the page's
 * hidden fields and sets __EVENTTARGET to the link button whose ID ends with the given target.
 * Upload, Tick and FieldName find full control names by regex in that same fetched page, so every
 * post needs a page fetched first by the same client.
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
    /// The documents jobs (jobs.md D1-D7, MO10) on the running site, over HTTP, in the global documents
    /// folder /Documents/ (admins have full access there, members read: Setup), and a club's
    /// documents (C12; page 12, members may upload). Each test uploads files of its own names, and
    /// ticks rows and presses buttons the way the page's form posts them.
    /// </summary>
    [Collection("Site")]
    public class DocumentsSiteTests
    {
        /// <summary>
        /// Page 21 lists the global /Documents/ folder. Filters, tabs and document paths are added
        /// to it as further query parameters, each starting with &amp;.
        /// </summary>
        private const string List = "/Templates/Pages/Protected/Documents/DocumentsList.aspx?id=21";
        /// <summary>
        /// Shared by all tests of the Site collection, which xUnit runs one after another. Each
        /// test uses its own Unique names so that its documents stay apart from the others'.
        /// </summary>
        private readonly SiteFixture _site;

        public DocumentsSiteTests(SiteFixture site)
        {
            _site = site;
        }

        [Fact]
        public void D1_BrowseAllDocumentsOrThoseOfACategory()
        {
            var admin = _site.SignedIn("admin");
            // The a and b prefixes make name sort before other, and the ordered assertion below
            // relies on that.
            string name = "a" + Unique(), other = "b" + Unique();
            Upload(admin, other + ".txt", "note");
            // Only name gets category 14, the one that the filter below names as Policies__c14.
            Upload(admin, name + ".txt", "policy", "14");

            // The full list is read as a member, who may only read this folder. Read access alone
            // must therefore show both files.
            var all = _site.SignedIn("anna").Get(List);
            var policies = admin.Get(List + "&filter=Policies__c14");

            // Other tests' documents are on the same list, so only these two titles are kept
            // before their order is compared.
            Assert.Equal(new[] { name, other }, Titles(all).Where(t => t == name || t == other).ToArray());
            Assert.Contains(name, Titles(policies));
            Assert.DoesNotContain(other, Titles(policies));
        }

        [Fact]
        public void D2_UploadWithTitleAndTheSameNameAgainGetsANumber()
        {
            var admin = _site.SignedIn("admin");
            string name = Unique();

            // A successful upload answers with a 302 redirect. Post sees that status because it
            // does not follow redirects.
            Assert.Equal(302, Upload(admin, name + ".pdf", "first", title: "Q1 report").Status);
            // The same file name again is stored as name(2).pdf. With no title given, the list
            // shows that stored name without its extension.
            Upload(admin, name + ".pdf", "second");
            // Pressing upload with no file and no fields gives a 200 page rather than a redirect,
            // and that page carries the required-file validator message.
            var none = Post(admin, List, admin.Get(List), "linkButtonUploadFile", null);

            var page = admin.Get(List);
            Assert.Contains("Q1 report", Titles(page));
            Assert.Contains(name + "(2)", Titles(page));
            Assert.Equal("second", admin.Get("/Documents/" + name + "(2).pdf").Body);
            Assert.Equal(200, none.Status);
            Assert.Matches("requiredFieldValidatorSelectFile\"[^>]*>You have to select a file", none.Body);
        }

        [Fact]
        public void D3_UploadANewVersionOfATickedDocument()
        {
            var admin = _site.SignedIn("admin");
            string path = "/Documents/" + Unique() + ".txt";
            // Substring(11) strips the 11 characters of /Documents/, leaving the bare file name to
            // upload.
            Upload(admin, path.Substring(11), "one", title: "Versioned");

            var page = admin.Get(List);
            // Both posts reuse the one page fetched above, and each ticks this document's row.
            // This first post sends no file, so it must stop at the update validator.
            var none = Post(admin, List, page, "linkButtonUploadFileUpdate", null, Tick(page, path), "on");
            // The uploaded file is named other.txt, yet its content replaces the ticked document
            // at the document's own path, and the title stays.
            Post(admin, List, page, "linkButtonUploadFileUpdate", new[] { "$fileInputUpdate", "other.txt", "two" }, Tick(page, path), "on");

            Assert.Matches("requiredFieldValidatorSelectFileUpdate\"[^>]*>You have to select a file", none.Body);
            Assert.Equal("two", admin.Get(path).Body);
            Assert.Contains("Versioned", Titles(admin.Get(List)));
        }

        [Fact]
        public void D3_ANewVersionKeepsTheCategoriesAndIsNoNewUploadInTheFeed()
        {
            var admin = _site.SignedIn("admin");
            string name = Unique(), path = "/Documents/" + name + ".txt";
            Upload(admin, name + ".txt", "one", "14");

            var page = admin.Get(List);
            Post(admin, List, page, "linkButtonUploadFileUpdate", new[] { "$fileInputUpdate", "x.txt", "two" }, Tick(page, path), "on");

            Assert.Contains(name, Titles(admin.Get(List + "&filter=Policies__c14")));
            // Exactly one upload entry must appear in the start page's feed, so the new version
            // adds no second entry.
            Assert.Single(Regex.Matches(admin.Get("/Templates/Pages/Protected/Start/Start.aspx?id=1").Body, "Document <a [^>]*>“" + name + "”</a> was uploaded").Cast<Match>());
        }

        [Fact]
        public void D4_RenameATickedDocument()
        {
            var admin = _site.SignedIn("admin");
            string path = "/Documents/" + Unique() + ".txt", name = Unique();
            Upload(admin, path.Substring(11), "text");

            var page = admin.Get(List);
            // Renaming with no name must stop at its validator. With a name, the post redirects
            // and the list shows the new name.
            var empty = Post(admin, List, page, "linkButtonRenameDocument", null, Tick(page, path), "on");
            Assert.Equal(302, Post(admin, List, page, "linkButtonRenameDocument", null, Tick(page, path), "on", "$textBoxRenameDocument", name).Status);

            Assert.Matches("requiredFieldValidatorRenameDocument\"[^>]*>Enter name", empty.Body);
            Assert.Contains(name, Titles(admin.Get(List)));
        }

        [Fact]
        public void D5_CategorizeTickedDocuments()
        {
            var admin = _site.SignedIn("admin");
            string first = Unique(), second = Unique();
            Upload(admin, first + ".txt", "a");
            Upload(admin, second + ".txt", "b");

            var page = admin.Get(List);
            // Reads the full rendered name of the categorize check box for category 15.
            // Templates__c15 below filters by the same category.
            string templates = Regex.Match(page.Body, "name=\"([^\"]*documentCategorize[^\"]*)\" value=\"15\"").Groups[1].Value;
            // Fields come in name/value pairs: the two ticked rows and that category box are all
            // set in one post.
            Post(admin, List, page, "linkButtonCategorize", null, Tick(page, "/Documents/" + first + ".txt"), "on", Tick(page, "/Documents/" + second + ".txt"), "on", templates, "15");

            var filtered = Titles(admin.Get(List + "&filter=Templates__c15"));
            Assert.Contains(first, filtered);
            Assert.Contains(second, filtered);
        }

        [Fact]
        public void D6_DeleteTickedDocumentsWhereTheUserMay()
        {
            var admin = _site.SignedIn("admin");
            var anna = _site.SignedIn("anna");
            string name = Unique(), path = "/Documents/" + name + ".txt";
            Upload(admin, name + ".txt", "text");

            var page = anna.Get(List);
            // The read-only member gets the usual 302 answer, yet the document stays. The status
            // alone therefore does not show whether the delete took place.
            Assert.Equal(302, Post(anna, List, page, "linkButtonDeleteDocuments", null, Tick(page, path), "on").Status);
            Assert.Contains(name, Titles(admin.Get(List)));

            page = admin.Get(List);
            Post(admin, List, page, "linkButtonDeleteDocuments", null, Tick(page, path), "on");
            Assert.DoesNotContain(name, Titles(admin.Get(List)));
            // The deleted file must be gone from its address too, not only from the list.
            Assert.Equal(404, admin.Get(path).Status);
        }

        [Fact]
        public void D7_SeeTheVersionsAndMakeTheOlderOneCurrent()
        {
            var admin = _site.SignedIn("admin");
            string path = "/Documents/" + Unique() + ".txt", versions = List + "&tab=versions&docPath=" + path;
            Upload(admin, path.Substring(11), "one");
            var page = admin.Get(List);
            Post(admin, List, page, "linkButtonUploadFileUpdate", new[] { "$fileInputUpdate", "x.txt", "two" }, Tick(page, path), "on");

            page = admin.Get(versions);
            // After one update the file has versions 1 and 2, and version 2 is marked Current.
            // Each version is served at path/N/, and only version 1 offers Make current.
            Assert.Matches("href=\"" + Regex.Escape(path) + "/2/\"[^>]*>[^<]*</a> Current", page.Body);
            Assert.Single(Regex.Matches(page.Body, ">Make current<").Cast<Match>());
            Assert.Equal("two", admin.Get(path + "/2/").Body);
            // Restoring does not renumber: the old content one becomes a new version 3, which is
            // now Current, and the file's path serves one again.
            Post(admin, versions, page, "linkButtonRestore", null);

            Assert.Equal("one", admin.Get(path).Body);
            Assert.Matches("href=\"" + Regex.Escape(path) + "/3/\"[^>]*>[^<]*</a> Current", admin.Get(versions).Body);
        }

        [Fact]
        public void D7_OnlyAUserWhoMayEditMakesAnOlderVersionCurrent()
        {
            var anna = _site.SignedIn("anna");
            var admin = _site.SignedIn("admin");
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            // A member creates a club. The redirect's Location carries the new club's id, which
            // the club documents address needs.
            var created = Post(anna, clubs, anna.Get(clubs), "$linkButtonSubmit", null, "$textBoxHeader", Unique(), "$textBoxDescription", "Papers");
            string documents = "/Templates/Pages/Protected/Clubs/ClubDocuments.aspx?id=12&club=" + Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            Upload(anna, "v.txt", "one", path: documents);
            var page = admin.Get(documents);
            // The club file's site path is read from the value attribute of its row, since the
            // page is the only source of its folder here.
            string path = Regex.Match(page.Body, "value=\"([^\"]*/v\\.txt)\"").Groups[1].Value;
            Post(admin, documents, page, "linkButtonUploadFileUpdate", new[] { "$fileInputUpdate", "x.txt", "two" }, Tick(page, path), "on");

            string versions = documents + "&tab=versions&docPath=" + path;
            // The member who created the club and uploaded the file still sees no Make current
            // link, while the admin sees exactly one.
            Assert.DoesNotContain(">Make current<", anna.Get(versions).Body);
            Assert.Single(Regex.Matches(admin.Get(versions).Body, ">Make current<").Cast<Match>());
        }

        [Fact]
        public void MO10_AFileAddedInTheEditModesFileManagerIsADocument()
        {
            const string fileManager = "/UI/edit/FileManager.aspx";
            var admin = _site.SignedIn("admin");
            string name = Unique();

            // The file manager takes the target folder as a plain form field. Posting into
            // /Documents/ must make the file show up like any uploaded document.
            Post(admin, fileManager, admin.Get(fileManager), "upload", new[] { "file", name + ".txt", "minutes" }, "folder", "/Documents/", "upload", "Upload");

            // The row must show the name, the uploader linked as Admin, and a date written as a
            // three-letter day, a day number, a three-letter month and a four-digit year.
            Assert.Matches(">" + name + "</a></td>\\s*<td><a [^>]*>Admin</a></td>\\s*<td>\\w{3} \\d+ \\w{3} \\d{4}</td>", admin.Get(List).Body);
            Assert.Single(Regex.Matches(admin.Get("/Templates/Pages/Protected/Start/Start.aspx?id=1").Body, "Document <a [^>]*>“" + name + "”</a> was uploaded").Cast<Match>());
            Assert.Contains(">" + name + "</a>", admin.Get("/Templates/Pages/Protected/Search/SearchResult.aspx?id=42&q=" + name).Body);
        }

        [Fact]
        public void C12_AClubsDocuments()
        {
            var anna = _site.SignedIn("anna");
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            var created = Post(anna, clubs, anna.Get(clubs), "$linkButtonSubmit", null, "$textBoxHeader", Unique(), "$textBoxDescription", "Papers");
            string documents = "/Templates/Pages/Protected/Clubs/ClubDocuments.aspx?id=12&club=" + Regex.Match(created.Location, "club=(\\d+)").Groups[1].Value;
            // The files are uploaded in the order c, a, b. That is neither the upload order nor
            // its reverse, so the a, b, c listing below must come from sorting by name.
            foreach (string name in new[] { "c.txt", "a.txt", "b.txt" })
            {
                Assert.Equal(302, Upload(anna, name, name, path: documents).Status);
            }

            var page = _site.SignedIn("bob").Get(documents);

            Assert.Equal(new[] { "a", "b", "c" }, Titles(page));
            // Each of the three rows must name the uploader, followed by a date cell in that same
            // format.
            Assert.Equal(3, Regex.Matches(page.Body, ">Anna</a></td>\\s*<td>\\w{3} \\d+ \\w{3} \\d{4}</td>").Count);
        }

        private static string Unique()
        {
            // Returns doc plus the first 8 hex digits of a new GUID, 11 characters in all.
            return "doc" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The display names of the listed documents.</summary>
        private static string[] Titles(SiteResponse page)
        {
            // Takes the text of each anchor whose id contains hyperlinkFile_ and a number, in page
            // order. A page without such anchors gives an empty array.
            return Regex.Matches(page.Body, "hyperlinkFile_\\d+\"[^>]*>([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>The name of the row's check box for the file.</summary>
        private static string Tick(SiteResponse page, string path)
        {
            // The check box must be directly followed by an input whose value is the document
            // path. Group 1 is then the check box name, or empty when the path is not on the page.
            return Regex.Match(page.Body, "name=\"([^\"]*\\$checkBox)\"[^>]*/><input [^>]*value=\"" + Regex.Escape(path) + "\"").Groups[1].Value;
        }

        private SiteResponse Upload(SiteClient client, string fileName, string content, string category = null, string title = "", string path = List)
        {
            var page = client.Get(path);
            // Finds the upload category check box whose value is the category id. When category is
            // null, the result goes unused and the form gets only the title field.
            string categoryBox = Regex.Match(page.Body, "name=\"([^\"]*categorySelectionUpload[^\"]*)\" value=\"" + category + "\"").Groups[1].Value;
            var fields = category == null ? new[] { "$textBoxDocumentTitle", title } : new[] { "$textBoxDocumentTitle", title, categoryBox, category };
            return Post(client, path, page, "linkButtonUploadFile", new[] { "$fileInput", fileName, content }, fields);
        }

        /// <summary>
        /// Posts the page's form to path as multipart/form-data, as a browser does: its hidden
        /// fields, the postback of the link button whose ID ends the target, the fields given by
        /// the end of their name and their value, and the file (name end, file name, content) if any.
        /// </summary>
        private SiteResponse Post(SiteClient client, string path, SiteResponse page, string target, string[] file, params string[] fields)
        {
            string boundary = "----" + Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            // Appends one form part to the body. The more argument carries extra header text, used
            // only for the file's filename and Content-Type.
            Action<string, string, string> add = (name, value, more) => body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"" + more + "\r\n\r\n" + value + "\r\n");
            foreach (Match input in Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>"))
            {
                string name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                string value = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
                // __EVENTTARGET gets the full control name from the page's __doPostBack call whose
                // argument ends with target, as the button's script would set it. Every other
                // hidden field is sent back HTML-decoded, as rendered.
                add(name, name == "__EVENTTARGET" ? Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(target) + ")&#39;").Groups[1].Value : value, "");
            }
            // fields must hold name-end/value pairs. Each name end is widened to the first full
            // input name that ends with it.
            for (int i = 0; i < fields.Length; i += 2)
            {
                add(FieldName(page, fields[i]), fields[i + 1], "");
            }
            if (file != null)
            {
                // file holds a name end, a file name and the content. The part is always sent as
                // text/plain.
                add(FieldName(page, file[0]), file[2], "; filename=\"" + file[1] + "\"\r\nContent-Type: text/plain");
            }
            body.Append("--" + boundary + "--\r\n");

            var request = (HttpWebRequest)WebRequest.Create(_site.BaseUrl + path);
            // Reads the client's private cookie container by reflection, so the post carries the
            // same sign-in cookies as that client's Get calls.
            request.CookieContainer = (CookieContainer)typeof(SiteClient).GetField("_cookies", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(client);
            request.AllowAutoRedirect = false;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(body);
            }

            // GetResponse throws a WebException on 4xx and 5xx answers, so a failing post ends the
            // test instead of returning its status.
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                return new SiteResponse { Status = (int)response.StatusCode, Location = response.Headers["Location"], Body = new StreamReader(response.GetResponseStream()).ReadToEnd() };
            }
        }

        private static string FieldName(SiteResponse page, string nameEnd)
        {
            // Returns the first name attribute ending with nameEnd, or an empty string when none
            // does.
            return Regex.Match(page.Body, "name=\"([^\"]*" + Regex.Escape(nameEnd) + ")\"").Groups[1].Value;
        }
    }
}
