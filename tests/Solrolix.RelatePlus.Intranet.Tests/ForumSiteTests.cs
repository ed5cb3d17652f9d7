/*
 * Drives the forum pages of the running site through SiteClient, signed in as the seeded users
 * admin, anna and bob. PostTopic and Reply wrap the form clicks, PostPollTopic builds a raw form
 * body for topics with a poll, and ClubWithBob has anna create a club that bob then joins. All
 * tests share one SiteFixture through the "Site" collection, so short GUID tags or newly created
 * clubs keep each test's data apart. A 302 with a Location means success, a validation message in
 * the body means a refusal, and bad or mismatched IDs give status 500.
 */
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The forum jobs (jobs.md F1-F7, CM3, C16, C17) on the running site, over HTTP. Only admins may
    /// start topics in the global room (Setup), club members in their club's room; members read,
    /// reply and vote. Page 25 lists the topics, 26 shows one, 27 edits one; 16 and 17 are the club's.
    /// </summary>
    [Collection("Site")]
    public class ForumSiteTests
    {
        private const string Topics = "/Templates/Pages/Protected/Forum/Topics.aspx?id=25";
        private readonly SiteFixture _site;

        public ForumSiteTests(SiteFixture site)
        {
            _site = site;
        }

        private static string PostTopic(SiteClient admin, string header, params string[] fields)
        {
            // The header and a body of "Body of <header>" come first and any extra pairs follow;
            // F3 later looks for that body text.
            var posted = admin.Click(Topics, admin.Get(Topics), "linkButtonPostTopic", new[] { "$textBoxHeader", header, "$editorBody", "Body of " + header }.Concat(fields).ToArray());
            Assert.Equal(302, posted.Status);
            // The Location is the new topic's page, which later calls use as a URL.
            return posted.Location;
        }

        private static SiteResponse Reply(SiteClient client, string topic, string text)
        {
            // Fetches the topic page first and then clicks Reply with the given text.
            return client.Click(topic, client.Get(topic), "linkButtonPostReply", "$editorBody", text);
        }

        /// <summary>
        /// The answers share one field name, which PostForm cannot send, so the form goes through
        /// SiteClient's own sender.
        /// </summary>
        private static string PostPollTopic(SiteClient admin, string question, params string[] answers)
        {
            var form = admin.Get(Topics);
            // On the page the postback call's quotes are encoded as "&#39;"; the group captures
            // the button's full control name, including its container prefix.
            string target = Regex.Match(form.Body, "__doPostBack\\(&#39;([^&]*linkButtonPostTopic)&#39;").Groups[1].Value;
            // The prefix is the control name without the button's own name, so
            // "a$b$linkButtonPostTopic" gives "a$b$", which is used to build the other field
            // names.
            string prefix = target.Replace("linkButtonPostTopic", "");
            // Copies each hidden field whose name is "__" followed by capitals, HTML-decoding and
            // then URL-encoding its value; __EVENTTARGET is skipped because it is set below.
            var fields = Regex.Matches(form.Body, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                .Where(m => m.Groups[1].Value != "__EVENTTARGET")
                .Select(m => m.Groups[1].Value + "=" + WebUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
            fields.Add("__EVENTTARGET=" + WebUtility.UrlEncode(target));
            fields.Add(WebUtility.UrlEncode(prefix + "checkBoxPoll") + "=on");
            // The header, the body and the poll question all get the question text, so the topic
            // passes the header and body checks.
            fields.AddRange(new[] { "textBoxHeader", "editorBody", "textBoxPollQuestion" }.Select(n => WebUtility.UrlEncode(prefix + n) + "=" + WebUtility.UrlEncode(question)));
            // Every answer is sent under the same unprefixed name, so "Yes" and "No" become
            // "htmlTextBoxAnswer=Yes&htmlTextBoxAnswer=No".
            fields.AddRange(answers.Select(a => "htmlTextBoxAnswer=" + WebUtility.UrlEncode(a)));
            string body = string.Join("&", fields);
            // Send is a non-public instance method of SiteClient and is reached through
            // reflection; if no such method exists, GetMethod returns null and the Invoke call
            // then throws.
            var send = typeof(SiteClient).GetMethod("Send", BindingFlags.Instance | BindingFlags.NonPublic);
            return ((SiteResponse)send.Invoke(admin, new object[] { Topics, body })).Location;
        }

        /// <summary>Anna creates a club on the club root (page 7) and bob joins it; gives the club's ID.</summary>
        private string ClubWithBob(string name)
        {
            const string clubs = "/Templates/Pages/Protected/Clubs/Clubs.aspx?id=7";
            var anna = _site.SignedIn("anna");
            // The Location of the response is the new club's home page.
            string home = anna.Click(clubs, anna.Get(clubs), "linkButtonSubmit", "$textBoxHeader", name, "$textBoxDescription", name).Location;
            var bob = _site.SignedIn("bob");
            Assert.Equal(302, bob.Click(home, bob.Get(home), "linkButtonJoinClub").Status);
            // The ID is the text after the last "=", so ".../SingleClub.aspx?id=8&club=12" gives
            // "12"; this only works while club is the last query parameter.
            return home.Split('=').Last();
        }

        private static string Tag()
        {
            // Eight hex characters of a new GUID are enough to keep this test's headers apart from
            // others.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        [Fact]
        public void F1_TopicsNewestFirstAndFilteredByCategory()
        {
            var admin = _site.SignedIn("admin");
            string tag = Tag();
            // Ticks the second category box with the value 9, which the filter below names IT
            // help.
            PostTopic(admin, tag + " older", "checkBoxListCategories$1", "9");
            PostTopic(admin, tag + " newer");

            var all = _site.SignedIn("anna").Get(Topics).Body;
            // The newer topic must appear earlier in the page than the older one.
            Assert.True(all.IndexOf(tag + " newer") < all.IndexOf(tag + " older"));
            // An unknown filter name still lists every topic, so the older topic appears.
            Assert.Contains(tag + " older", admin.Get(Topics + "&filter=nonsense").Body);
            // "%2520" is a space encoded twice: decoding the URL once leaves "%20", so the filter
            // value is "IT%20help__c9".
            var itHelp = admin.Get(Topics + "&filter=IT%2520help__c9").Body;
            Assert.Contains("Topics in IT help", itHelp);
            Assert.Contains(tag + " older", itHelp);
            Assert.DoesNotContain(tag + " newer", itHelp);
        }

        [Fact]
        public void F2_PostATopicWithAPollOnlyWithAQuestionAndTwoAnswers()
        {
            var admin = _site.SignedIn("admin");
            // Clicking with no fields must report both the missing header and the missing body.
            var empty = admin.Click(Topics, admin.Get(Topics), "linkButtonPostTopic");
            Assert.Contains("You need to enter a header", empty.Body);
            Assert.Contains("You need to enter a body text", empty.Body);
            // A poll with a question but no answers is refused.
            var noAnswers = admin.Click(Topics, admin.Get(Topics), "linkButtonPostTopic", "$textBoxHeader", "Parking", "$editorBody", "Where?", "$checkBoxPoll", "on", "$textBoxPollQuestion", "Garage?");
            Assert.Contains("You need to enter all fields to add a poll", noAnswers.Body);

            string topic = PostTopic(admin, "Parking");
            Assert.StartsWith("/Templates/Pages/Protected/Forum/SingleTopic.aspx?id=26&topic=", topic);
            Assert.Contains("<h1>Parking</h1>", admin.Get(topic).Body);
        }

        [Fact]
        public void F3_RepliesArePagedFiveAPageOldestFirst()
        {
            string topic = PostTopic(_site.SignedIn("admin"), "Seven replies");
            var anna = _site.SignedIn("anna");
            // Seven replies at five per page put replies 1 to 5 on page 1 and replies 6 and 7 on
            // page 2; the topic body shows only on page 1.
            for (int i = 1; i <= 7; i++)
            {
                Reply(anna, topic, "Answer " + i);
            }

            var first = anna.Get(topic).Body;
            var second = anna.Get(topic + "&p=2").Body;
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Regex.Matches(first, "Answer (\\d)").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Contains("Body of Seven replies", first);
            Assert.Equal(new[] { "6", "7" }, Regex.Matches(second, "Answer (\\d)").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.DoesNotContain("Body of Seven replies", second);
            // A topic ID that does not exist gives status 500.
            Assert.Equal(500, anna.Get("/Templates/Pages/Protected/Forum/SingleTopic.aspx?id=26&topic=99999").Status);
        }

        [Fact]
        public void F4_AReplyLandsOnItsPageAndAnEmptyOneIsRefused()
        {
            string topic = PostTopic(_site.SignedIn("admin"), "Level");
            var bob = _site.SignedIn("bob");
            Assert.Contains("You need to enter a reply", Reply(bob, topic, "").Body);

            var replied = Reply(bob, topic, "Level -1");
            // Only one reply exists, so the redirect goes to page 1 of the topic.
            Assert.Equal(topic + "&p=1", replied.Location);
            Assert.Contains("Level -1", bob.Get(replied.Location).Body);
        }

        [Fact]
        public void F5_TheAuthorEditsATopicOthersAreDenied()
        {
            var admin = _site.SignedIn("admin");
            string topic = PostTopic(admin, "Draft header");
            // The topic ID is the text after the last "=" in the topic's Location.
            string edit = "/Templates/Pages/Protected/Forum/EditTopic.aspx?id=27&topic=" + topic.Split('=').Last();
            Assert.Equal("/Templates/Pages/Login.aspx?accessDenied=1", _site.SignedIn("anna").Get(edit).Location);

            var form = admin.Get(edit);
            Assert.Contains("value=\"Draft header\"", form.Body);
            // The same form is used for both clicks, first with an empty header, which is refused,
            // and then with a new header.
            Assert.Contains("You need to enter a header", admin.Click(edit, form, "linkButtonPostTopic", "$textBoxHeader", "").Body);
            var saved = admin.Click(edit, form, "linkButtonPostTopic", "$textBoxHeader", "Final header");
            // A successful edit redirects back to the topic page.
            Assert.Equal(topic, saved.Location);
            Assert.Contains("<h1>Final header</h1>", admin.Get(topic).Body);
        }

        [Fact]
        public void F6_ATopicWithoutRepliesIsRemoved()
        {
            var admin = _site.SignedIn("admin");
            string tag = Tag();
            string answered = PostTopic(admin, tag + " answered");
            Reply(admin, answered, "An answer");
            // The encoded apostrophe after "linkButtonRemove" keeps this check from matching
            // "linkButtonRemoveReply".
            Assert.DoesNotContain("linkButtonRemove&#39;", admin.Get(answered).Body);

            string topic = PostTopic(admin, tag + " removed");
            // The remove button sits inside the topicItem container, so its name carries that
            // prefix.
            var removed = admin.Click(topic, admin.Get(topic), "topicItem$linkButtonRemove");
            Assert.Equal(Topics, removed.Location);
            Assert.DoesNotContain(tag + " removed", admin.Get(Topics).Body);
            Assert.Contains(tag + " answered", admin.Get(Topics).Body);
        }

        [Fact]
        public void F7_TheAuthorRemovesHerReply()
        {
            string topic = PostTopic(_site.SignedIn("admin"), "Replies to remove");
            var anna = _site.SignedIn("anna");
            Reply(anna, topic, "Mine to remove");
            // bob did not write the reply, so he gets no remove link for it.
            Assert.DoesNotContain("linkButtonRemoveReply", _site.SignedIn("bob").Get(topic).Body);

            var removed = anna.Click(topic, anna.Get(topic), "linkButtonRemoveReply");
            Assert.Equal(topic, removed.Location);
            Assert.DoesNotContain("Mine to remove", anna.Get(topic).Body);
        }

        [Fact]
        public void F4_AReplyIsRefusedOnceTheRightToReplyIsGone()
        {
            string club = ClubWithBob("Rowers");
            string home = "/Templates/Pages/Protected/Clubs/SingleClub.aspx?id=8&club=" + club;
            string forum = "/Templates/Pages/Protected/Clubs/ClubForumTopics.aspx?id=16&club=" + club;
            var anna = _site.SignedIn("anna");
            // anna joins her own club here; the status of this click is not checked.
            anna.Click(home, anna.Get(home), "linkButtonJoinClub");
            string topic = anna.Click(forum, anna.Get(forum), "linkButtonPostTopic", "$textBoxHeader", "Oars", "$editorBody", "Wood?").Location;
            var bob = _site.SignedIn("bob");
            // bob's reply form is fetched while he is still a member and posted after he has left,
            // so the reply must be refused and must not be stored.
            var form = bob.Get(topic);
            Assert.Equal(302, bob.Click(home, bob.Get(home), "linkButtonLeaveClub").Status);

            Assert.NotEqual(302, bob.Click(topic, form, "linkButtonPostReply", "$editorBody", "Carbon").Status);
            Assert.DoesNotContain("Carbon", anna.Get(topic).Body);
        }

        [Fact]
        public void CM3_VoteInATopicPoll()
        {
            var admin = _site.SignedIn("admin");
            string topic = PostPollTopic(admin, "Cake?", "Yes", "No");

            var anna = _site.SignedIn("anna");
            var poll = anna.Get(topic);
            Assert.Contains("Choose an answer.", anna.Click(topic, poll, "linkButtonVote").Body);
            // The value of the Yes radio button is read from the input just before its label.
            string yes = Regex.Match(poll.Body, "value=\"(\\d+)\" /><label[^>]*>Yes<").Groups[1].Value;
            // With a single vote for Yes, the results show 100% for Yes.
            Assert.Contains("Yes (100%)", anna.Click(topic, poll, "linkButtonVote", "$radioButtonListChoices", yes).Body);
            Assert.Contains("No (0%)", anna.Get(topic).Body);
        }

        [Fact]
        public void C16_AClubsTopicsAndItsForm()
        {
            string club = ClubWithBob("Hikers");
            string forum = "/Templates/Pages/Protected/Clubs/ClubForumTopics.aspx?id=16&club=" + club;
            var bob = _site.SignedIn("bob");
            // anna created the club but never joined it, so she gets no form for posting a topic.
            Assert.DoesNotContain("linkButtonPostTopic", _site.SignedIn("anna").Get(forum).Body);
            Assert.Contains("class=\" active\"", bob.Get(forum + "&expand=1").Body);

            var posted = bob.Click(forum, bob.Get(forum), "linkButtonPostTopic", "$textBoxHeader", "Trail", "$editorBody", "Which one?");
            Assert.StartsWith("/Templates/Pages/Protected/Clubs/ClubSingleForumTopic.aspx?id=17&club=" + club + "&topic=", posted.Location);
            Reply(bob, posted.Location, "North");
            var list = bob.Get(forum).Body;
            Assert.Contains("Trail</a>", list);
            // The topic's row shows a count of 1 after one reply.
            Assert.Contains("<td>1</td>", list);
            // The club forum page without a club parameter gives status 500.
            Assert.Equal(500, bob.Get("/Templates/Pages/Protected/Clubs/ClubForumTopics.aspx?id=16").Status);
        }

        [Fact]
        public void C17_OneClubTopicOnlyWithItsOwnClub()
        {
            string club = ClubWithBob("Readers");
            string other = ClubWithBob("Writers");
            string forum = "/Templates/Pages/Protected/Clubs/ClubForumTopics.aspx?id=16&club=" + club;
            var bob = _site.SignedIn("bob");
            string topic = bob.Click(forum, bob.Get(forum), "linkButtonPostTopic", "$textBoxHeader", "Next book", "$editorBody", "Ideas?").Location;

            var page = bob.Get(topic);
            Assert.Contains("<h1>Next book</h1>", page.Body);
            Assert.Contains("linkButtonPostReply", page.Body);
            // Opening the topic under another club's ID gives status 500.
            Assert.Equal(500, bob.Get(topic.Replace("club=" + club, "club=" + other)).Status);
            var removed = bob.Click(topic, page, "topicItem$linkButtonRemove");
            // Removing a club topic redirects to that club's topic list.
            Assert.Equal(forum, removed.Location);
        }
    }
}
