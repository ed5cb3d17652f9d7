/*
 * Checks the editorial pages of the running site over HTTP against the seeded pages. It covers the
 * news list's period and category filters, a news page's content, adding and removing comments,
 * the IFrame and RSS reader pages, and a club's news list. Tests share the site fixture through
 * the Site collection and sign in through SignedIn, whose default is the seeded member account.
 * Comment and club names carry a GUID, so tests only ever match their own data. The RSS test
 * renames the feed file for a single request and puts it back in a finally block.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The editorial jobs (jobs.md E1-E4, CM1, CM2, C13) on the running site, over HTTP; page IDs are those
    /// of the seeded App_Data/pages.xml (2 the News list, 3 and 4 its news pages, 5 the IFrame page, 6 the
    /// RSS reader page, which reads the site's own /rss.xml; 7 the club root, 13 the club news list).
    /// </summary>
    [Collection("Site")]
    public class EditorialSiteTests
    {
        /// <summary>
        /// Page 2, the seeded News list; filters are appended as &amp;filter=.
        /// </summary>
        private const string News = "/Templates/Pages/Protected/Editorial/EditorialList.aspx?id=2";
        /// <summary>
        /// Page 3, the seeded welcome news page that the comment tests post to.
        /// </summary>
        private const string Welcome = "/Templates/Pages/Protected/Editorial/Standard.aspx?id=3";
        private readonly SiteFixture _site;

        public EditorialSiteTests(SiteFixture site)
        {
            _site = site;
        }

        private SiteClient SignedIn(string userName = "anna")
        {
            return _site.SignedIn(userName);
        }

        /// <summary>
        /// Clicks the LinkButton whose name ends with the given ID, posting the other fields given.
        /// </summary>

        [Fact]
        public void E1_NewsListFiltersByPeriodAndCategory()
        {
            var client = SignedIn();
            var all = client.Get(News);
            Assert.Contains(">Product launch</a>", all.Body);
            Assert.Contains(">Welcome to the intranet</a>", all.Body);
            // A year appears as a link whose filter runs, as yyyyMM-yyyyMM, from January of that
            // year to January of the next.
            Assert.Contains("href=\"/Templates/Pages/Protected/Editorial/EditorialList.aspx?id=2&amp;filter=202301-202401\">2023</a>", all.Body);

            var year = client.Get(News + "&filter=202301-202401").Body;
            Assert.Contains("<h1>News in 2023</h1>", year);
            Assert.Contains(">Product launch</a>", year);
            Assert.DoesNotContain(">Welcome to the intranet</a>", year);

            // A category filter is the category name, then __c, then its id.
            var company = client.Get(News + "&filter=Company__c18").Body;
            Assert.Contains(">Welcome to the intranet</a>", company);
            Assert.DoesNotContain(">Product launch</a>", company);

            // An unknown category id leaves the list unfiltered, under the plain News heading.
            var unknown = client.Get(News + "&filter=Nothing__c999").Body;
            Assert.Contains("<h1>News</h1>", unknown);
            Assert.Contains(">Product launch</a>", unknown);
            Assert.Contains(">Welcome to the intranet</a>", unknown);
        }

        [Fact]
        public void E2_NewsPageShowsHeadingIntroBodyAndLinks()
        {
            var client = SignedIn();
            var page = client.Get(Welcome).Body;
            Assert.Contains("<h1>Welcome to the new intranet</h1>", page);
            Assert.Contains("News, clubs, documents and people in one place.", page);
            Assert.Contains("<p>Find your co-workers, join a club and share documents.</p>", page);
            Assert.Contains("href=\"https://example.com/handbook\" target=\"_blank\">Staff handbook</a>", page);
            Assert.Contains("Create comment", page);

            // Page 4's Heading is empty: the page name is shown.
            Assert.Contains("<h1>Product launch</h1>", client.Get("/Templates/Pages/Protected/Editorial/Standard.aspx?id=4").Body);
        }

        [Fact]
        public void CM1_AddACommentAndTheRequiredCheck()
        {
            var client = SignedIn();
            // Click posts the fetched page's form with the named button. An empty comment must
            // bring back the validator text.
            var empty = client.Click(Welcome, client.Get(Welcome), "linkButtonAddComment", "$textBoxComment", "");
            Assert.Contains("You need to enter a comment", empty.Body);

            // The GUID makes the text unique, so the checks only match this run's comment.
            string text = "Nice work " + System.Guid.NewGuid().ToString("N");
            var added = client.Click(Welcome, client.Get(Welcome), "linkButtonAddComment", "$textBoxComment", text);
            // The postback answer already lists the comment with its author. The fresh GET below
            // shows that the comment was stored.
            Assert.Contains("<p>" + text + "</p>", added.Body);
            Assert.Contains(">Anna</a>", added.Body);
            Assert.Contains("<p>" + text + "</p>", client.Get(Welcome).Body);
        }

        [Fact]
        public void CM2_RemoveOwnCommentOthersCannot()
        {
            var client = SignedIn();
            string text = "To be removed " + System.Guid.NewGuid().ToString("N");
            var added = client.Click(Welcome, client.Get(Welcome), "linkButtonAddComment", "$textBoxComment", text);
            // The tempered group keeps the match from starting at an earlier item and running
            // across its </li>, so Value is the one item holding this text. Singleline lets .
            // cross line breaks.
            string item = Regex.Match(added.Body, "<li>(?:(?!</li>).)*" + text + ".*?</li>", RegexOptions.Singleline).Value;
            // The remove button's unique name within that item; it must be there for the comment's
            // author.
            string button = Regex.Match(item, "listViewComments\\$ctl\\d+\\$linkButtonRemoveComment").Value;
            Assert.NotEmpty(button);

            string bobsView = SignedIn("bob").Get(Welcome).Body;
            Assert.Contains(text, bobsView);
            // Another user sees the comment but not its remove button.
            Assert.DoesNotContain(button, bobsView);

            // Posts from the answer that contains the button, so the form state matches it.
            var removed = client.Click(Welcome, added, button);
            Assert.DoesNotContain(text, removed.Body);
            Assert.DoesNotContain(text, client.Get(Welcome).Body);
        }

        [Fact]
        public void E3_IFramePageShowsTheConfiguredAddressAndHeight()
        {
            var page = SignedIn().Get("/Templates/Pages/Protected/Editorial/IFrame.aspx?id=5").Body;
            Assert.Matches("<iframe id=\"[^\"]*iframe\" height=\"400\" src=\"/rss.xml\"", page);
        }

        [Fact]
        public void E4_RssReaderListsTheFeedUpToItsLimitOrTheError()
        {
            const string reader = "/Templates/Pages/Protected/Editorial/RssReader.aspx?id=6";
            var client = SignedIn();
            var page = client.Get(reader).Body;
            Assert.Contains("<h2>RSS Reader</h2>", page);
            Assert.Contains("<a href=\"/news/1\">Steel prices rise</a>", page);
            Assert.Contains(">Energy deal signed</a>", page);
            // The reader's item limit must leave this feed item out.
            Assert.DoesNotContain("Robotics award", page);

            // The feed gone from the site: the reader shows the error text.
            string feed = Path.Combine(_site.RootDirectory, "Solrolix.RelatePlus.Intranet.Web.Templates/bin/site/rss.xml");
            // The feed is moved aside only for the next request. The finally block moves it back
            // even if that request throws, so later tests still find the feed.
            File.Move(feed, feed + ".away");
            try
            {
                page = client.Get(reader).Body;
            }
            finally
            {
                File.Move(feed + ".away", feed);
            }

            Assert.Contains("Error when loading RSS data: ", page);
            Assert.DoesNotContain("Steel prices rise", page);
        }

        [Fact]
        public void C13_ClubNewsListWithTheCreateLink()
        {
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            const string news = "/Templates/Pages/Protected/Clubs/ClubEditorials.aspx?id=13";
            var client = SignedIn("admin");
            var created = client.Click(clubs, client.Get(clubs), "linkButtonSubmit", "$textBoxHeader", "Editors " + System.Guid.NewGuid().ToString("N"), "$textBoxDescription", "About editors");
            // Location is null when the answer carries no redirect. The ?? keeps Regex.Match from
            // throwing, so NotEmpty reports the failure instead.
            string club = Regex.Match(created.Location ?? "", "club=(\\d+)$").Groups[1].Value;
            Assert.NotEmpty(club);

            var page = client.Get(news + "&club=" + club).Body;
            Assert.Contains("<h2>News</h2>", page);
            // The Create link carries a parent page id; [./]* allows a relative path before /UI.
            Assert.Matches("href=\"[./]*/UI/edit/CreatePage\\.aspx\\?parent=\\d+\">Create</a>", page);
            Assert.Contains("No pages found.", page);
            // Without a club parameter, the club news page answers with a 500 error.
            Assert.Equal(500, client.Get(news).Status);
        }
    }
}
