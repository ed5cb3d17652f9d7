using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Club;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// The rules the news-feed jobs rest on: who gets a subscription mail (EM1) and which stories of a
    /// feed are sticky (N1, N4), in process on the stand-in stores.
    /// </summary>
    public class NewsFeedRulesTests
    {
        public NewsFeedRulesTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void SubscribersAreActiveUsersWhoWantMailAndFollowTheFilterThemselvesOrThroughAGroup()
        {
            var group = SecurityManager.Instance.GetOrCreateGroup("Mail group " + Guid.NewGuid());
            var filter = new ClubFilter(ClubHandler.Instance.AddClub(new Club("Chess", "Chess", null)));
            var manager = SubscribedFiltersManager.Instance;
            var follower = WantingMail(TestHost.AddUser("follower"));
            var member = WantingMail(TestHost.AddUser("member", group));
            var quiet = TestHost.AddUser("quiet");
            WantingMail(TestHost.AddUser("other"));

            manager.AddSubscribedFilter(follower, new IFilter[] { filter });
            manager.AddSubscribedFilter(quiet, new IFilter[] { filter });
            manager.AddMandatoryFeedFilters(group, new IFilter[] { filter });

            Assert.Equal(new[] { follower.ID, member.ID }, manager.GetSubscribers(filter).Select(u => u.ID).OrderBy(id => id));
            Assert.Empty(manager.GetSubscribers());
        }

        [Fact]
        public void StoriesMatchingAMandatoryFilterComeBeforeNewerOnes()
        {
            var group = SecurityManager.Instance.GetOrCreateGroup("Club followers " + Guid.NewGuid());
            var reader = TestHost.AddUser("reader", group);
            var club = ClubHandler.Instance.AddClub(new Club("Choir", "Singing", null));
            SubscribedFiltersManager.Instance.AddMandatoryFeedFilters(group, new IFilter[] { new ClubFilter(club) });

            ClubHandler.Instance.AddMembership(new Membership(TestHost.AddUser("singer"), club));
            MemberManager.Instance.SetStatusMessage(reader, new StatusMessage { Message = "Back from lunch", EditDate = DateTime.Now });

            int total;
            var feed = new NewsFeedFilteringManager().GetFilteredItems(null, reader, 1, 50, out total).Cast<NewsFeedStory>().ToList();
            Assert.Equal(new[] { NewsFeedActions.ClubMembershipAdded, NewsFeedActions.StatusUpdated }, feed.Select(s => s.Action));
            Assert.True(SubscribedFiltersManager.Instance.IsSticky(feed[0], reader));
            Assert.False(SubscribedFiltersManager.Instance.IsSticky(feed[1], reader));
        }

        private static IUser WantingMail(IUser user)
        {
            var clone = (IUser)((ICloneable)user).Clone();
            clone.SetWantNotificationEmail(true);
            CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(clone);
            return CommunitySystem.CurrentContext.DefaultSecurity.GetUser(user.ID);
        }
    }
}
