/*
 * Runs community and CMS services in process after TestHost sets the site up. The tests check that
 * joining a club both publishes a feed story and subscribes the member, that subscriptions and
 * group mandatory filters are kept as expected, and that a saved editorial page can be found by
 * search. Users are read back by ID through the community security service before their
 * subscriptions are queried.
 */
using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Community.Club;
using EPiServer.Community.NewsFeed;
using EPiServer.Core;
using EPiServer.Search;
using EPiServer.Search.Queries.Lucene;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class ModuleAndFeedTests
    {
        public ModuleAndFeedTests()
        {
            // xUnit makes a new instance for each test, so the site is set up before every one.
            TestHost.InitializeSite();
        }

        [Fact]
        public void JoiningAClubPublishesAStoryAndSubscribesTheMember()
        {
            var member = TestHost.AddUser("joiner");
            var club = ClubHandler.Instance.AddClub(new Club("Runners", "Running", new UserAuthor(TestHost.AddUser("founder"))));

            ClubHandler.Instance.AddMembership(new Membership(member, club));

            int total;
            // Asks for club-membership stories targeted at the club only, page 1 with up to 10
            // items; exactly one is expected.
            var stories = NewsFeedHandler.Instance.GetNewsFeedStoriesByTarget(club, EntityStatus.Approved, new NewsFeedActionCollection { NewsFeedActions.ClubMembershipAdded }, DateTime.MinValue, DateTime.MinValue, 1, 10, out total);
            var story = Assert.Single(stories);
            // A non-user author maps to -1, so the assertion fails instead of the cast throwing.
            Assert.Equal(member.ID, story.Actors.Single().Author is UserAuthor ? ((UserAuthor)story.Actors.Single().Author).User.ID : -1);
            var subscribed = SubscribedFiltersManager.Instance.GetSubscribedFilters(CommunitySystemUser(member));
            Assert.Contains(new ClubFilter(club), subscribed, new FilterEqualityComparer());
            // The club filter is checked both with the filter comparer and by club id.
            Assert.Contains(subscribed.OfType<ClubFilter>(), f => f.Club.ID == club.ID);
        }

        [Fact]
        public void SubscriptionsAreStoredOnceAndMandatoryFiltersComeFromTheUsersGroups()
        {
            var group = Framework.Security.SecurityManager.Instance.GetOrCreateGroup("Feed readers " + Guid.NewGuid());
            var user = TestHost.AddUser("reader", group);
            var club = ClubHandler.Instance.AddClub(new Club("Readers", "Books", null));
            var filter = new ClubFilter(club);
            var manager = SubscribedFiltersManager.Instance;

            // The same filter passed twice in one call must be stored once.
            manager.AddSubscribedFilter(user, new IFilter[] { filter, filter });
            manager.AddMandatoryFeedFilters(group, new IFilter[] { filter });
            // The user is read back by ID so that the checks below use the stored user.
            user = CommunitySystemUser(user);

            Assert.Single(manager.GetSubscribedFilters(user));
            Assert.True(manager.IsMandatoryFilter(filter, user));
            manager.RemoveSubscribedFilter(user, new IFilter[] { filter });
            Assert.Empty(manager.GetSubscribedFilters(CommunitySystemUser(user)));
            // A user outside the group has no mandatory filter.
            Assert.False(manager.IsMandatoryFilter(filter, TestHost.AddUser("other")));
        }

        [Fact]
        public void APublishedEditorialPageIsIndexedForSearch()
        {
            var editor = TestHost.AddUser("editor");
            TestHost.SignIn(editor);
            var page = TestHost.NewPage<StandardPageType>(PageReference.StartPage);
            page.PageName = "Quarterly results";

            var link = TestHost.Save(page);

            // A wildcard query on the default field. The page is matched by its GUID string, which
            // is the id the index results carry.
            var results = SearchHandler.Instance.GetSearchResults(new FieldQuery("Quarter*", Field.Default), 1, 10);
            var guid = EPiServer.DataFactory.Instance.GetPage(link).PageGuid.ToString();
            Assert.Contains(results.IndexResponseItems, item => item.Id == guid);
        }

        private static EPiServer.Common.Security.IUser CommunitySystemUser(EPiServer.Common.Security.IUser user)
        {
            // Fetches the user with the same ID from the community's default security.
            return EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.GetUser(user.ID);
        }
    }
}
