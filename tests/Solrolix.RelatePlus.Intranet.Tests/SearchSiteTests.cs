/*
 * Exercises the search page and the JSON autocomplete and quick search services of the running
 * site. NewWord gives each test a word that no earlier data contains. CreateClub makes clubs
 * through the club root form, and Hits reads the result titles from a page. CallService reuses a
 * SiteClient's session cookies in a WebClient, so service calls run as the signed-in user.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The search jobs (jobs.md SR1, SR2, H4-H6, MO7, MO8) on the running site, over HTTP: page 42 is
    /// the search page, 7 the club root, 3 the seeded page "Welcome to the intranet"; users admin 1,
    /// anna 2, bob 3 (bob tagged sql, spreadsheets). The services cache their answers per query, so
    /// queries whose answer changes are new each time.
    /// </summary>
    [Collection("Site")]
    public class SearchSiteTests
    {
        private const string Search = "/Templates/Pages/Protected/Search/SearchResult.aspx?id=42";
        private const string Clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
        private readonly SiteFixture _site;

        public SearchSiteTests(SiteFixture site)
        {
            _site = site;
        }

        private static string NewWord(string start)
        {
            // GUID "N" format is 32 hex digits without hyphens; for example "Quasar" plus 8 of
            // them makes a 14-character word.
            return start + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Creates a club through the form on the club root and gives its ID.</summary>
        private static string CreateClub(SiteClient client, string name)
        {
            var page = client.Get(Clubs);
            // Finds the submit button's postback target in the markup, where the quotes are
            // encoded as &#39;, and posts it as __EVENTTARGET.
            string target = WebUtility.HtmlDecode(Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*\\$linkButtonSubmit)&#39;").Groups[1].Value);
            var created = client.PostForm(Clubs, page, new[] { "__EVENTTARGET", target, "$textBoxHeader", name, "$textBoxDescription", "About " + name });
            Assert.Equal(302, created.Status);
            // The redirect Location ends in club=ID, and only those digits are returned.
            return Regex.Match(created.Location, "club=(\\d+)$").Groups[1].Value;
        }

        /// <summary>The titles of the hits on a results page.</summary>
        private static string[] Hits(SiteResponse page)
        {
            Assert.Equal(200, page.Status);
            // A titled hit is an anchor whose ID is hyperLinkTitle_ plus a number; titles are
            // returned in page order, and a non-200 page fails the test.
            return Regex.Matches(page.Body, "hyperLinkTitle_\\d+\" href=\"[^\"]*\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        /// <summary>Calls a JSON web service method and gives the body.</summary>
        private string CallService(SiteClient client, string path, string json)
        {
            // SiteClient keeps its cookies in a private field, so reflection is used to read that
            // container and carry over the login.
            var cookies = (CookieContainer)typeof(SiteClient).GetField("_cookies", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(client);
            using (var web = new CookieWebClient(cookies))
            {
                web.Headers[HttpRequestHeader.ContentType] = "application/json";
                // A null json sends a GET, as for the autocomplete URLs with query strings;
                // otherwise the JSON is POSTed as the request body.
                return json == null ? web.DownloadString(_site.BaseUrl + path) : web.UploadString(_site.BaseUrl + path, json);
            }
        }

        /// <summary>
        /// WebClient does not keep cookies itself; overriding GetWebRequest attaches the shared
        /// container to each request it makes.
        /// </summary>
        private class CookieWebClient : WebClient
        {
            private readonly CookieContainer _cookies;

            public CookieWebClient(CookieContainer cookies)
            {
                _cookies = cookies;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var request = (HttpWebRequest)base.GetWebRequest(address);
                request.CookieContainer = _cookies;
                return request;
            }
        }

        [Fact]
        public void SR1_SearchFromTheSearchBox()
        {
            var anna = _site.SignedIn("anna");

            // The search box posts back from any page and redirects to the search page with the
            // term in q.
            var searched = anna.PostForm(Clubs, anna.Get(Clubs), "__EVENTTARGET", "ctl00$searchField$buttonSearch", "$textBoxSearchInput", "budget");

            Assert.Equal(302, searched.Status);
            Assert.Equal(Search + "&q=budget", searched.Location);
            Assert.Contains("Search results matching budget", anna.Get(searched.Location).Body);
        }

        [Fact]
        public void SR2_SeeResultsNarrowedByType()
        {
            string word = NewWord("Quasar");
            CreateClub(_site.SignedIn("anna"), word + " open");
            var bob = _site.SignedIn("bob");
            // Only the first 10 characters of the 14-character word are searched, so the club must
            // be found by a prefix of its name.
            string query = Search + "&q=" + word.Substring(0, 10);

            var all = bob.Get(query);
            // The Clubs filter link is read from the results page and decoded, rather than built
            // by hand.
            string clubsOnly = WebUtility.HtmlDecode(Regex.Match(all.Body, "href=\"([^\"]*filter=[^\"]*)\">Clubs<").Groups[1].Value);

            Assert.Equal(new[] { word + " open" }, Hits(all));
            Assert.Equal(new[] { word + " open" }, Hits(bob.Get(clubsOnly)));
            // filter=__type%3aIUser is the URL-encoded __type:IUser, so only users are listed; the
            // club then drops out.
            Assert.Empty(Hits(bob.Get(query + "&filter=__type%3aIUser")));
            Assert.Equal(new[] { "Anna" }, Hits(bob.Get(Search + "&q=ann&filter=__type%3aIUser")));
            // An empty query shows no hits.
            Assert.Empty(Hits(bob.Get(Search + "&q=")));
        }

        [Fact]
        public void H4_AutocompleteUsersLeavingOutAClubsMembers()
        {
            string club = CreateClub(_site.SignedIn("anna"), NewWord("Chess "));
            string home = "/Templates/Pages/Protected/Clubs/SingleClub.aspx?id=8&club=" + club;
            var bob = _site.SignedIn("bob");
            var page = bob.Get(home);
            string join = WebUtility.HtmlDecode(Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*\\$linkButtonJoinClub)&#39;").Groups[1].Value);
            // bob joins the club through the join postback, which answers 302.
            Assert.Equal(302, bob.PostForm(home, page, "__EVENTTARGET", join).Status);

            string all = CallService(bob, "/Services/UsersAutoCompletion.asmx/GetUsers?query=intranet&excludeClubID=-1", null);
            string outsideClub = CallService(bob, "/Services/UsersAutoCompletion.asmx/GetUsers?query=intranet&excludeClubID=" + club, null);

            // With excludeClubID=-1 both Anna and Bob come back.
            Assert.Contains("{\"ID\":2,\"DisplayName\":\"Anna\"},{\"ID\":3,\"DisplayName\":\"Bob\"}", all);
            Assert.Contains("{\"ID\":2,\"DisplayName\":\"Anna\"}", outsideClub);
            // With the club's ID, bob, who has just joined it, is left out while anna still
            // appears.
            Assert.DoesNotContain("\"Bob\"", outsideClub);
        }

        [Fact]
        public void H5_AutocompleteCompetenceTags()
        {
            var anna = _site.SignedIn("anna");

            // "SQ" finds the tag sql whatever the case. The result comes inside ASP.NET's "d" JSON
            // wrapper.
            Assert.Equal("{\"d\":[\"sql\"]}", CallService(anna, "/Services/TagAutoCompletion.asmx/GetTags", "{\"q\":\"SQ\"}"));
            Assert.Equal("{\"d\":[]}", CallService(anna, "/Services/TagAutoCompletion.asmx/GetTags", "{\"q\":\"" + NewWord("sq") + "\"}"));
        }

        [Fact]
        public void H6_QuickSearchGivesTypedResults()
        {
            string word = NewWord("Zephyr");
            var anna = _site.SignedIn("anna");
            string club = CreateClub(anna, word);

            // Searches with the first 9 characters of the club name, another prefix search.
            string found = CallService(anna, "/Services/Search.asmx/GetSearchResult", "{\"q\":\"" + word.Substring(0, 9) + "\"}");
            string users = CallService(anna, "/Services/Search.asmx/GetSearchResult", "{\"q\":\"bo\"}");

            Assert.Contains("\"ID\":\"" + club + "\",\"Name\":\"" + word + "\"", found);
            Assert.Contains("\"Class\":\"club\"", found);
            // Users come back with the phone number as Attribute1 and the e-mail address as
            // Attribute2.
            Assert.Contains("\"Name\":\"Bob\",\"Attribute1\":\"555-0102\",\"Attribute2\":\"bob@intranet.local\"", users);
            Assert.Contains("\"Class\":\"user\"", users);
        }

        [Fact]
        public void MO7_PublishedEditorialPagesAreIndexed()
        {
            // The IEditorialPage filter leaves only the published editorial page that matches
            // "welc".
            var hits = _site.SignedIn("bob").Get(Search + "&q=welc&filter=__type%3aIEditorialPage");

            Assert.Equal(new[] { "Welcome to the intranet" }, Hits(hits));
            Assert.Contains("href=\"/Templates/Pages/Protected/Editorial/Standard.aspx?id=3\"", hits.Body);
        }

        [Fact]
        public void MO8_UsersAreFoundByTheirCompetenceTagsAndCategories()
        {
            var anna = _site.SignedIn("anna");
            // "spreadsh" matches bob's tag spreadsheets. "financ" starts neither of his tags, so
            // he is found through a category.
            Assert.Equal(new[] { "Bob" }, Hits(anna.Get(Search + "&q=spreadsh")));
            Assert.Equal(new[] { "Bob" }, Hits(anna.Get(Search + "&q=financ&filter=__type%3aIUser")));
        }
    }
}
