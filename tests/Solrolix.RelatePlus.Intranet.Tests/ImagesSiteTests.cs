/*
 * Drives the running site over HTTP through the shared fixture and its clients. Uploads follow the
 * page's two steps. First, the uploader ticket is read from the step-1 page and each file is
 * posted to the upload handler as a hand-built multipart form. Then the step-2 WebForms form is
 * posted with the name and category. Results are read back from the rendered HTML with regular
 * expressions, mostly by pairing image links with their alt text. Because every test uses the same
 * site, most names carry a random tag so that images left by other tests do not match.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The image jobs (jobs.md I1-I6, C18, C19, H1, H2, MO13) on the running site; 28 is the seeded
    /// Images page, 29 its single-image page, 30 the edit page, 18 and 19 the club gallery and club
    /// image; category 11 is "Office", 12 "Parties". Only admins may upload to the global gallery
    /// (Setup), so uploads there are made as admin; a club's members upload to its gallery.
    /// </summary>
    [Collection("Site")]
    public class ImagesSiteTests
    {
        /// <summary>
        /// The page URL already has a query string, so the tests add further parameters with
        /// "&amp;".
        /// </summary>
        private const string ImagesPage = "/Templates/Pages/Protected/Images/Images.aspx?id=28";
        private const string Download = "/Templates/Handlers/DownloadImage.ashx";
        /// <summary>
        /// The shared site fixture, which supplies the base URL and signed-in clients.
        /// </summary>
        private readonly SiteFixture _site;

        public ImagesSiteTests(SiteFixture site)
        {
            _site = site;
        }

        private SiteClient SignedIn(string userName = "admin")
        {
            return _site.SignedIn(userName);
        }

        /// <summary>Step 1 of the page: the uploader's ticket, and each file posted as the page script does.</summary>
        private string[] Upload(SiteClient client, string page, params string[] fileNames)
        {
            // One ticket is read and then reused for every file in the batch.
            string ticket = Ticket(client, page);
            // Names ending in .png get a real 400 × 300 PNG; any other name gets a few bytes of
            // text, which H2 uses to test a bad extension.
            return fileNames.Select(name => PostFile(ticket, name, name.EndsWith(".png") ? Png(400, 300) : Encoding.ASCII.GetBytes("text"))).ToArray();
        }

        private static string Ticket(SiteClient client, string page)
        {
            // The ticket is the second argument of the page script's call that passes
            // 'userSessionString'. It is read from the expanded step-1 page.
            return Regex.Match(client.Get(page + "&expand=1").Body, "'userSessionString', '([^']*)'").Groups[1].Value;
        }

        /// <summary>
        /// The request is made with a fresh HttpWebRequest that has no cookie container, so the
        /// ticket in the form is the only way the handler can tell who the uploader is. The body
        /// holds two parts: the ticket field and the file under the name Filedata.
        /// </summary>
        private string PostFile(string ticket, string fileName, byte[] content)
        {
            const string boundary = "----imagetest";
            var body = new MemoryStream();
            var head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"userSessionString\"\r\n\r\n" + ticket + "\r\n--" + boundary
                + "\r\nContent-Disposition: form-data; name=\"Filedata\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(head, 0, head.Length);
            body.Write(content, 0, content.Length);
            // The closing boundary ends with "--", which marks the end of the multipart body.
            var tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(tail, 0, tail.Length);

            var request = (HttpWebRequest)WebRequest.Create(_site.BaseUrl + "/Templates/Handlers/UploadImage.ashx");
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // Redirects are not followed, so the result reflects the upload handler's own
            // response.
            request.AllowAutoRedirect = false;
            using (var stream = request.GetRequestStream())
            {
                body.WriteTo(stream);
            }
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (WebException e) when (e.Response != null)
            {
                return ((HttpWebResponse)e.Response).StatusCode.ToString();
            }
        }

        /// <summary>
        /// Encodes a blank bitmap as PNG. Only the size matters, and H1 reads it back from the PNG
        /// header.
        /// </summary>
        private static byte[] Png(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>Uploads one file and publishes it under the name (step 2), in the category when one is given; returns the image ID.</summary>
        private int Publish(SiteClient client, string name, string categoryId = null, string page = ImagesPage)
        {
            // Exactly one file is uploaded, so step 2 shows only that file and the name applies to
            // it.
            Assert.Equal("OK", Upload(client, page, "IMG_001.png").Single());
            string step2 = page + "&expand=1&step=2";
            var form = client.Get(step2);
            // Posting the link's postback name as __EVENTTARGET is how a WebForms link-button
            // click is sent without a browser.
            var fields = new[] { "__EVENTTARGET", PostBackTarget(form, "linkButtonSave"), "ctl01$textBoxName", name };
            if (categoryId != null)
            {
                // Finds the name of the category checkbox whose value equals the category ID. The
                // lookahead keeps the value out of the match, and posting that name with the ID
                // ticks the box.
                string box = Regex.Match(form.Body, "ctl01\\$categorySelection\\$checkBoxListCategories\\$\\d+(?=\" value=\"" + categoryId + "\")").Value;
                fields = fields.Concat(new[] { box, categoryId }).ToArray();
            }
            // A successful save redirects back to the expanded step 1 of the same page.
            Assert.Equal(page + "&expand=1", client.PostForm(step2, form, fields).Location);
            // Names such as "Doomed" carry no tag and can repeat across runs. The list shows the
            // newest image first (I1), so the first match is the image just published.
            return ImageIds(client.Get(page).Body, name).First();
        }

        private static string PostBackTarget(SiteResponse page, string controlId)
        {
            // The apostrophes in the rendered script are HTML-encoded as &#39;. The captured group
            // is the full postback name that ends in the control ID.
            return Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*" + controlId + ")&#39;").Groups[1].Value;
        }

        /// <summary>The IDs of the listed images with that name, in list order.</summary>
        private static int[] ImageIds(string body, string name)
        {
            // Each match pairs the image=ID in a link with the alt text of the img inside that
            // link. The name is escaped so that characters in it are matched literally.
            return Regex.Matches(body, "image=(\\d+)[^\"]*\"><img [^>]*alt=\"" + Regex.Escape(name) + "\"").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).ToArray();
        }

        [Fact]
        public void I1_ListShowsNewestFirstAndFiltersByCategory()
        {
            var client = SignedIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            int older = Publish(client, "Office " + tag, "11");
            int newer = Publish(client, "Party " + tag, "12");

            string all = client.Get(ImagesPage).Body;
            // The newer image's link appears earlier in the HTML than the older one.
            Assert.True(all.IndexOf("image=" + newer + "\"") < all.IndexOf("image=" + older + "\""));
            Assert.Contains("/Templates/Handlers/DownloadImage.ashx?image=" + newer + "&amp;width=150&amp;height=150&amp;thumbnailformat=3", all);
            // The filter value is the category name, then "__c" and the category ID. It is checked
            // as anna, who is not the uploader.
            string parties = SignedIn("anna").Get("/Templates/Pages/Protected/Images/Images.aspx?filter=Parties__c12").Body;
            Assert.Contains("<h1>Images in Parties</h1>", parties);
            Assert.Single(ImageIds(parties, "Party " + tag));
            Assert.Empty(ImageIds(parties, "Office " + tag));
            // An unknown category ID in the filter leaves the list unfiltered, so the Office image
            // still shows.
            Assert.Single(ImageIds(client.Get(ImagesPage + "&filter=Nothing__c999").Body, "Office " + tag));
        }

        [Fact]
        public void I2_StepOneUploadsEachFileToTheWaitingList()
        {
            var client = SignedIn();
            Assert.Contains("fnInitMultiUploader();", client.Get(ImagesPage + "&expand=1").Body);
            Assert.Equal(new[] { "OK", "OK", "OK" }, Upload(client, ImagesPage, "IMG_001.png", "IMG_002.png", "IMG_003.png"));

            string step2 = client.Get(ImagesPage + "&expand=1&step=2").Body;
            // The step-2 fields list the waiting files in upload order.
            Assert.Equal(new[] { "IMG_001.png", "IMG_002.png", "IMG_003.png" }, Regex.Matches(step2, "value=\"(IMG_00\\d.png)\"").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal(200, client.Get(Regex.Match(step2, "imageThumbnail\" src=\"([^\"]*)\"").Groups[1].Value).Status);
            // Opening step 1 again empties the waiting list.
            client.Get(ImagesPage + "&expand=1");
            Assert.DoesNotContain("IMG_001.png", client.Get(ImagesPage + "&expand=1&step=2").Body);
        }

        [Fact]
        public void I3_StepTwoNeedsANameAndPublishesOrDeletes()
        {
            var client = SignedIn();
            Upload(client, ImagesPage, "IMG_001.png");
            string step2 = ImagesPage + "&expand=1&step=2";
            var form = client.Get(step2);
            // An empty name posts back to the same page with the validator message instead of
            // redirecting.
            var invalid = client.PostForm(step2, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonSave"), "ctl01$textBoxName", "");
            Assert.Matches("requiredFieldValidatorName[^>]*>You need to enter a name<", invalid.Body);

            string name = "Kick-off " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The same form is posted again; a 302 status means the save succeeded.
            Assert.Equal(302, client.PostForm(step2, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonSave"), "ctl01$textBoxName", name).Status);
            Assert.Single(ImageIds(client.Get(ImagesPage).Body, name));

            Upload(client, ImagesPage, "IMG_002.png");
            form = client.Get(step2);
            // Deleting the waiting file also returns to the expanded step 1.
            Assert.Equal(ImagesPage + "&expand=1", client.PostForm(step2, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonDelete")).Location);
        }

        [Fact]
        public void I4_SingleImageShowsItsPictureAndDownloadLink()
        {
            var client = SignedIn();
            string name = "Single " + Guid.NewGuid().ToString("N").Substring(0, 6);
            int id = Publish(client, name);

            // anna is not the uploader; she sees the image but no edit link, while the admin does
            // (next lines).
            var page = SignedIn("anna").Get("/Templates/Pages/Protected/Images/SingleImage.aspx?id=29&image=" + id);
            Assert.Contains("<h1>" + name + "</h1>", page.Body);
            Assert.Contains("src=\"" + Download + "?image=" + id + "&amp;width=600&amp;height=600&amp;thumbnailformat=1\"", page.Body);
            Assert.Contains("href=\"" + Download + "?image=" + id + "\">Download fullsize</a>", page.Body);
            Assert.DoesNotContain("EditImage.aspx", page.Body);
            Assert.Contains("EditImage.aspx?id=30&amp;image=" + id, client.Get("/Templates/Pages/Protected/Images/SingleImage.aspx?id=29&image=" + id).Body);
        }

        [Fact]
        public void I5_EditRenamesAndRecategorizes()
        {
            var client = SignedIn();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            int id = Publish(client, "Before " + tag, "12");
            string edit = "/Templates/Pages/Protected/Images/EditImage.aspx?image=" + id;
            var form = client.Get(edit);
            Assert.Contains("checked=\"checked\" value=\"12\"", form.Body);

            // Ticking only box 0, which holds category 11, leaves category 12 out, so the save
            // swaps Parties for Office.
            var saved = client.PostForm(edit, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonSave"), "$textBoxName", "Summer party " + tag, "$checkBoxListCategories$0", "11");
            // Saving an edit leads to the image's single page.
            Assert.Equal("/Templates/Pages/Protected/Images/SingleImage.aspx?id=29&image=" + id, saved.Location);
            Assert.Contains("<h1>Summer party " + tag + "</h1>", client.Get(saved.Location).Body);
            string edited = client.Get(edit).Body;
            Assert.Contains("checked=\"checked\" value=\"11\"", edited);
            // Box 1 with value 12 is rendered with no checked attribute in front of its value, so
            // Parties is now unticked.
            Assert.Contains("$1\" value=\"12\"", edited);
        }

        [Fact]
        public void I6_RemoveDeletesTheImage()
        {
            var client = SignedIn();
            int id = Publish(client, "Doomed");
            // anna is not the uploader, so her edit page has no remove button.
            Assert.DoesNotContain("linkButtonRemove", SignedIn("anna").Get("/Templates/Pages/Protected/Images/EditImage.aspx?image=" + id).Body);

            string edit = "/Templates/Pages/Protected/Images/EditImage.aspx?image=" + id;
            var form = client.Get(edit);
            Assert.Equal("/Templates/Pages/Protected/Images/Images.aspx?id=28", client.PostForm(edit, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonRemove")).Location);
            // The removed image can no longer be downloaded.
            Assert.Equal(404, client.Get(Download + "?image=" + id).Status);
            // Its story leaves the news feed.
            var start = client.Get("/Templates/Pages/Protected/Start/Start.aspx?id=1");
            Assert.Equal(200, start.Status);
            Assert.DoesNotContain("Doomed", start.Body);
        }

        [Fact]
        public void H1_DownloadServesTheOriginalOrAThumbnail()
        {
            var client = SignedIn();
            int id = Publish(client, "Download");

            // The PNG header holds width and height: 400 x 300 uploaded, 100 x 100 cropped.
            var original = client.Get(Download + "?image=" + id);
            Assert.Contains("IHDR\0\0\u0001", original.Body);
            Assert.Contains("IHDR\0\0\0d\0\0\0d", client.Get(Download + "?image=" + id + "&width=100&height=100&thumbnailFormat=3").Body);
            // An undefined format gives the original.
            Assert.Equal(original.Body, client.Get(Download + "?image=" + id + "&width=100&height=100&thumbnailFormat=9").Body);
            // A missing or non-numeric image parameter gives 400; an unknown image ID gives 404.
            Assert.Equal(400, client.Get(Download).Status);
            Assert.Equal(400, client.Get(Download + "?image=abc").Status);
            Assert.Equal(404, client.Get(Download + "?image=999999").Status);
            // Signed out: the 401 becomes the way to the login page.
            Assert.StartsWith("/Templates/Pages/Login.aspx", new SiteClient(_site).Get(Download + "?image=" + id).Location.Replace(_site.BaseUrl, ""));
        }

        [Fact]
        public void H2_UploadRefusesABadExtensionATooLargeImageAndARequestWithoutTicket()
        {
            var client = SignedIn();
            // A .txt file and a post without a ticket are both refused with 500, even though the
            // second one carries a valid PNG.
            Assert.Equal("InternalServerError", Upload(client, ImagesPage, "notes.txt").Single());
            Assert.Equal("InternalServerError", PostFile("", "IMG_001.png", Png(10, 10)));
            Assert.Equal("OK", Upload(client, ImagesPage, "IMG_001.png").Single());
            // Up to the 5 MB of the settings the handler takes an image; above it, the handler's own check refuses.
            string ticket = Ticket(client, ImagesPage);
            // A 10 × 10 PNG is tiny, so the padding decides the size: about 4.7 MB stays under the
            // limit and about 5.5 MB goes over it.
            Assert.Equal("OK", PostFile(ticket, "IMG_big.png", Png(10, 10).Concat(new byte[4700000]).ToArray()));
            Assert.Equal("InternalServerError", PostFile(ticket, "IMG_huge.png", Png(10, 10).Concat(new byte[5500000]).ToArray()));
        }

        [Fact]
        public void MO13_AChangedImageShowsAtOnceInACachedList()
        {
            var client = SignedIn();
            string name = "Cached " + Guid.NewGuid().ToString("N").Substring(0, 6);
            int id = Publish(client, name);
            const string office = "/Templates/Pages/Protected/Images/Images.aspx?filter=Office__c11";
            // Reading the Office list before the edit fills its cache without the image. Seeing
            // the image right after the edit shows that saving updates the cached list.
            Assert.Empty(ImageIds(client.Get(office).Body, name));

            string edit = "/Templates/Pages/Protected/Images/EditImage.aspx?image=" + id;
            var form = client.Get(edit);
            client.PostForm(edit, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonSave"), "$textBoxName", name, "$checkBoxListCategories$0", "11");
            Assert.Single(ImageIds(client.Get(office).Body, name));
        }

        /// <summary>A new club of anna's that she has joined (its ID), through the club root's form and the join button.</summary>
        private string JoinedClub(SiteClient anna, string name)
        {
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            var form = anna.Get(clubs);
            string club = Regex.Match(anna.PostForm(clubs, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonSubmit"), "$textBoxHeader", name, "$textBoxDescription", name).Location, "club=(\\d+)").Groups[1].Value;
            string gallery = "/Templates/Pages/Protected/Clubs/ClubImages.aspx?id=18&club=" + club;
            form = anna.Get(gallery);
            anna.PostForm(gallery, form, "__EVENTTARGET", PostBackTarget(form, "linkButtonJoinClub"));
            return club;
        }

        [Fact]
        public void C18_AClubGalleryListsItsImagesAndLetsMembersUpload()
        {
            var anna = SignedIn("anna");
            string club = JoinedClub(anna, "Photo club " + Guid.NewGuid().ToString("N"));
            string gallery = "/Templates/Pages/Protected/Clubs/ClubImages.aspx?id=18&club=" + club;
            // The club gallery page is the upload page, so Publish expects its redirect to lead
            // back to the gallery.
            int id = Publish(anna, "Club picture", null, gallery);

            Assert.Contains("class=\"tab active\"", anna.Get(gallery + "&expand=1").Body);
            Assert.Contains("ClubSingleImage.aspx?id=19&amp;image=" + id + "&amp;club=" + club, anna.Get(gallery).Body);
            var bob = SignedIn("bob");
            string seen = bob.Get(gallery).Body;
            Assert.Single(ImageIds(seen, "Club picture"));
            // bob has not joined the club, so he sees the image but not the upload control.
            Assert.DoesNotContain("multiUploadFiles", seen);
            // The club's images are in the list of its members only, and under the club's filter.
            Assert.Empty(ImageIds(bob.Get(ImagesPage).Body, "Club picture"));
            // The club's filter value ends in "__w" and the club ID. It is taken from the filter
            // links on anna's list page.
            string filter = Regex.Match(anna.Get(ImagesPage).Body, "filter=([^\"]*__w" + club + ")\"").Groups[1].Value;
            string filtered = anna.Get(ImagesPage + "&filter=" + filter).Body;
            Assert.Contains("<h1>Images in Photo club ", filtered);
            Assert.Equal(new[] { id }, ImageIds(filtered, "Club picture"));
        }

        [Fact]
        public void C19_AClubImageOpensOnlyUnderItsClub()
        {
            var anna = SignedIn("anna");
            string club = JoinedClub(anna, "Image club " + Guid.NewGuid().ToString("N"));
            string other = JoinedClub(anna, "Other club " + Guid.NewGuid().ToString("N"));
            int id = Publish(anna, "Club moment", null, "/Templates/Pages/Protected/Clubs/ClubImages.aspx?id=18&club=" + club);

            string page = SignedIn("bob").Get("/Templates/Pages/Protected/Clubs/ClubSingleImage.aspx?id=19&image=" + id + "&club=" + club).Body;
            Assert.Contains("<h1>Club moment</h1>", page);
            Assert.Contains("href=\"" + Download + "?image=" + id + "\">Download fullsize</a>", page);
            // bob is not a member, yet the club image page still offers him the add-comment link.
            Assert.Contains("commentList_linkButtonAddComment", page);
            // Opening the image under a club it does not belong to returns 500.
            Assert.Equal(500, anna.Get("/Templates/Pages/Protected/Clubs/ClubSingleImage.aspx?id=19&image=" + id + "&club=" + other).Status);
        }
    }
}
