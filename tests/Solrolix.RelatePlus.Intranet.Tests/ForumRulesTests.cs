/*
 * Checks forum filtering and permission rules by calling the community API directly. GlobalRoom
 * makes sure the settings hold a global forum room, creating and storing it only when it is
 * missing, and the constructor calls it after initialising the site. AddTopic creates each topic
 * with a new "writer" user from the community member group as its author. One test checks that the
 * member's view combines the global room and the member's own clubs, newest first; the other
 * checks who may reply to, remove and edit a club topic.
 */
using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Community.Club;
using EPiServer.Community.Forum;
using Solrolix.RelatePlus.Intranet.Forum;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class ForumRulesTests
    {
        private readonly SecurityManager _security = SecurityManager.Instance;

        /// <summary>The forum module lists the global room on every topic event, so it must be there.</summary>
        public ForumRulesTests()
        {
            TestHost.InitializeSite();
            GlobalRoom();
        }

        private static RoomBase GlobalRoom()
        {
            var provider = SettingsProviderFactory.GetSettingsProvider();
            var settings = provider.GetSettings(true);
            if (settings.GlobalForumRoom == null)
            {
                // The room is created only when the settings hold none, and it is then stored so
                // that later reads find it.
                settings.GlobalForumRoom = ForumHandler.Instance.AddRoom(new Room(null, "Global", "", null));
                provider.StoreSettings(settings);
            }

            // The room is read back through the provider, so callers get whatever room the stored
            // settings hold.
            return provider.GetSettings().GlobalForumRoom;
        }

        private static Topic AddTopic(RoomBase room, string header, params ICategory[] categories)
        {
            // Each topic gets a newly added "writer" user in the community member group as its
            // author.
            var topic = new Topic(room, header, "Body", new UserAuthor(TestHost.AddUser("writer", SecurityManager.Instance.GetCommunityMemberGroup())));
            foreach (var category in categories)
            {
                topic.Categories.Add(category);
            }

            return ForumHandler.Instance.AddTopic(topic);
        }

        [Fact]
        public void TopicsOfTheGlobalRoomAndTheUsersClubsAreFilteredNewestFirst()
        {
            CategoryUtility.AssertCategoryExists("Forum/Cars/");
            var cars = CategoryHandler.Instance.GetCategory("Forum/Cars/");
            var member = TestHost.AddUser("reader");
            var club = ClubHandler.Instance.AddClub(new Club("Drivers", "Cars", null));
            var otherClub = ClubHandler.Instance.AddClub(new Club("Riders", "Bikes", null));
            ClubHandler.Instance.AddMembership(new Membership(member, club));
            string tag = Guid.NewGuid().ToString("N");
            // The global topic is added before the club topic, so newest-first order must put the
            // club topic ahead of it.
            var global = AddTopic(GlobalRoom(), tag + " global", cars);
            var inClub = AddTopic(club.ForumRoom, tag + " club");
            // member never joins otherClub, so this topic must not appear in any of the results.
            AddTopic(otherClub.ForumRoom, tag + " other");
            var manager = new ForumFilteringManager();
            int total;

            // GetFilteredItems returns the topics, and the Cast and Where steps here run only when
            // the asserts enumerate them; total is not checked in this test.
            var all = manager.GetFilteredItems(null, member, 1, int.MaxValue, out total).Cast<Topic>().Where(t => t.Header.StartsWith(tag));
            var byCategory = manager.GetFilteredItems(new CategoryFilter(cars), member, 1, int.MaxValue, out total).Cast<Topic>();
            var byClub = manager.GetFilteredItems(new ClubFilter(club), member, 1, int.MaxValue, out total).Cast<Topic>();

            Assert.Equal(new[] { inClub.ID, global.ID }, all.Select(t => t.ID).ToArray());
            Assert.Equal(global.ID, Assert.Single(byCategory).ID);
            Assert.Equal(inClub.ID, Assert.Single(byClub).ID);
        }

        [Fact]
        public void OnlyClubMembersReplyToAClubTopicAndATopicWithRepliesStays()
        {
            var admin = TestHost.AddUser("admin", _security.GetCommunityAdminGroup());
            var member = TestHost.AddUser("clubmember", _security.GetCommunityMemberGroup());
            var outsider = TestHost.AddUser("outsider", _security.GetCommunityMemberGroup());
            var club = ClubHandler.Instance.AddClub(new Club("Chess", "Games", null));
            ClubHandler.Instance.AddMembership(new Membership(member, club));
            var topic = AddTopic(club.ForumRoom, "Openings");

            Assert.True(_security.CanReplyToTopic(member, topic));
            Assert.False(_security.CanReplyToTopic(outsider, topic));
            // Before any reply exists, the admin may remove the topic.
            Assert.True(_security.CanRemoveTopic(admin, topic));

            // The reply reuses the topic's header and is written by the club member.
            var reply = ForumHandler.Instance.AddReply(new Reply(topic, topic.Header, "e4", new UserAuthor(member)));

            // Once the topic has a reply, even the admin may no longer remove it, although the
            // admin may still edit it.
            Assert.False(_security.CanRemoveTopic(admin, topic));
            Assert.False(_security.CanRemoveReply(outsider, reply));
            Assert.True(_security.CanEditTopic(admin, topic));
        }
    }
}
