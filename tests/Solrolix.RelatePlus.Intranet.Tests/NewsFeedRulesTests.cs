/*
 * Checks the rules behind the news feed in process, after TestHost sets up the site.
 * SubscribedFiltersManager decides who gets mail for a filter and which stories are sticky.
 * NewsFeedFilteringManager builds a user's feed with or without a filter, and
 * SelectedEntitiesHelper maps a URL's filter parameter back to one of the user's filters. Each
 * test creates its own users, clubs and GUID-named groups.
 */
using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Comments;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The rules the news-feed jobs rest on: who gets a subscription mail (EM1), which stories of a
    /// feed are sticky (N1, N4), what a filter keeps and which filter a URL selects (N1), in process on
    /// the stand-in stores.
    /// </summary>
    public class NewsFeedRulesTests
    {
        public NewsFeedRulesTests()
        {
            // Runs before every test, because xUnit builds one instance per test.
            TestHost.InitializeSite();
        }

        [Fact]
        public void SubscribersAreActiveUsersWhoWantMailAndFollowTheFilterThemselvesOrThroughAGroup()
        {
            var group = SecurityManager.Instance.GetOrCreateGroup("Mail group " + Guid.NewGuid());
            var filter = new ClubFilter(ClubHandler.Instance.AddClub(new Club("Chess", "Chess", null)));
            var manager = SubscribedFiltersManager.Instance;
            // The four users cover each case: subscribed and wanting mail, in a group with a
            // mandatory filter and wanting mail, subscribed without mail, and wanting mail with no
            // subscription.
            var follower = WantingMail(TestHost.AddUser("follower"));
            var member = WantingMail(TestHost.AddUser("member", group));
            var quiet = TestHost.AddUser("quiet");
            WantingMail(TestHost.AddUser("other"));

            manager.AddSubscribedFilter(follower, new IFilter[] { filter });
            manager.AddSubscribedFilter(quiet, new IFilter[] { filter });
            manager.AddMandatoryFeedFilters(group, new IFilter[] { filter });

            // Only follower and member qualify. The IDs are sorted so the check ignores the order
            // of the result.
            Assert.Equal(new[] { follower.ID, member.ID }, manager.GetSubscribers(filter).Select(u => u.ID).OrderBy(id => id));
            // Called without a filter, it must return nobody.
            Assert.Empty(manager.GetSubscribers());
        }

        [Fact]
        public void StoriesMatchingAMandatoryFilterComeBeforeNewerOnes()
        {
            var group = SecurityManager.Instance.GetOrCreateGroup("Club followers " + Guid.NewGuid());
            var reader = TestHost.AddUser("reader", group);
            var club = ClubHandler.Instance.AddClub(new Club("Choir", "Singing", null));
            // The reader's group makes the choir filter mandatory, though the reader is not a club
            // member.
            SubscribedFiltersManager.Instance.AddMandatoryFeedFilters(group, new IFilter[] { new ClubFilter(club) });

            // The club story is created first and the status second, so the club story is the
            // older one.
            ClubHandler.Instance.AddMembership(new Membership(TestHost.AddUser("singer"), club));
            MemberManager.Instance.SetStatusMessage(reader, new StatusMessage { Message = "Back from lunch", EditDate = DateTime.Now });

            int total;
            // A null filter asks for the reader's whole feed, first page of 50.
            var feed = new NewsFeedFilteringManager().GetFilteredItems(null, reader, 1, 50, out total).Cast<NewsFeedStory>().ToList();
            // The older club story still comes first because it matches a mandatory filter, and
            // only it is sticky.
            Assert.Equal(new[] { NewsFeedActions.ClubMembershipAdded, NewsFeedActions.StatusUpdated }, feed.Select(s => s.Action));
            Assert.True(SubscribedFiltersManager.Instance.IsSticky(feed[0], reader));
            Assert.False(SubscribedFiltersManager.Instance.IsSticky(feed[1], reader));
        }

        [Fact]
        public void AnActorCategoryFilterKeepsOnlyTheBlogEntriesAndStatusesOfItsActors()
        {
            // Makes sure the title category exists before it is fetched by path.
            CategoryUtility.AssertCategoryExists("Titles/Tester/");
            var tester = CategoryHandler.Instance.GetCategory("Titles/Tester/");
            // The user is cloned, given the Tester title and stored, then read back so that the
            // actor carries the title.
            var titled = (IUser)TestHost.AddUser("tester").Clone();
            titled.SetTitles(new[] { tester });
            CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(titled);
            var actor = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(titled.ID);
            var blog = BlogHandler.Instance.AddBlog(new Blog("Test notes", null, new UserAuthor(actor)));
            var entry = BlogHandler.Instance.AddEntry(new Entry(blog, "Week one", "All green", new UserAuthor(actor)));
            // The same actor also adds a comment, yet the filtered feed must hold only the entry's
            // story.
            CommentHandler.Instance.AddComment(new Comment(entry, string.Empty, "Still green", new UserAuthor(actor)));

            int total;
            var feed = new NewsFeedFilteringManager().GetFilteredItems(new ActorCategoryFilter(tester), actor, 1, 50, out total).Cast<NewsFeedStory>();
            Assert.Equal(new[] { NewsFeedActions.BlogEntryAdded }, feed.Select(s => s.Action));
        }

        [Fact]
        public void TheSelectedFilterIsFoundAmongTheGivenUsersFilters()
        {
            var follower = TestHost.AddUser("rower");
            var filter = new ClubFilter(ClubHandler.Instance.AddClub(new Club("Rowing", "Boats", null)));
            SubscribedFiltersManager.Instance.AddSubscribedFilter(follower, new IFilter[] { filter });

            // The filter's unique name goes in the filter query parameter.
            var helper = new SelectedEntitiesHelper(new Uri("http://localhost/Start.aspx?filter=" + filter.UniqueName));
            var stored = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(follower.ID);
            // The user is read back from the store before the lookup. The selected filter must
            // have the same unique name as the subscribed one.
            Assert.Equal(filter.UniqueName, helper.GetSelectedFilter(new NewsFeedFilteringManager(), stored).UniqueName);
        }

        private static IUser WantingMail(IUser user)
        {
            // Sets the mail flag on a clone, stores that clone, and returns the user read back by
            // ID.
            var clone = (IUser)((ICloneable)user).Clone();
            clone.SetWantNotificationEmail(true);
            CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(clone);
            return CommunitySystem.CurrentContext.DefaultSecurity.GetUser(user.ID);
        }
    }
}
