using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

using EPiServer.Common;
using EPiServer.Common.Cache;
using EPiServer.Common.Categories;
using EPiServer.Common.Data;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.Club.Entity;
using EPiServer.Community.NewsFeed;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    public class NewsFeedFilteringManager : FilteringManagerBase
    {
        private const int _cacheTimeMinutes = 5;

        /// <summary>
        /// One shared instance supplies the delegate handed to the cache; the cache calls it only
        /// when no entry exists for the key built in GetFilteredItems.
        /// </summary>
        private static readonly GetFilteredItemsCacheDelegate _filteredItemsCacheDelegate =
            new NewsFeedFilteringManager().GetNewsFeedStories;

        private delegate PagedCollectionResultSet GetFilteredItemsCacheDelegate(IFilter filter, DateTime sinceDate, IUser user, int numItems);

        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            // add content related to my club memberships, blogs, categories and my own content
            List<IFilter> filters = new List<IFilter>();

            // mandatory filters are filters from which content must always be included
            IEnumerable<IFilter> mandatoryFilters = SubscribedFiltersManager.Instance.GetMandatoryFeedFilters(user);
            filters.AddRange(mandatoryFilters);

            // add user subscribed club, blog, category filters
            FilterSection personalFilters = new FilterSection(Translations.SubscribedFilters, "personal", false);

            filters.Add(personalFilters);

            IEnumerable<IFilter> subscribedFilters = SubscribedFiltersManager.Instance.GetSubscribedFilters(user);

            // Drops subscribed filters that are also mandatory, so a group is listed only once and
            // keeps its mandatory place.
            subscribedFilters = subscribedFilters
                .Where((filter) =>
                    !mandatoryFilters.Contains(filter, new FilterEqualityComparer()))
                .ToList();

            // Subscribed filters are grouped under the "personal" section.
            SetParent(personalFilters, subscribedFilters); // adds clubs/blogs/categories as children 

            filters.AddRange(subscribedFilters);

            filters.Add(new MyContentFilter(Translations.MyContentFilter));

            return filters;
        }

        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            // Paging is not implemented
            if (page != 1)
                throw new NotImplementedException("Paging not implemented");

            // Stories are limited to the last calendar month, counted from midnight today; for
            // example, on 15 March the feed starts at midnight on 15 February.
            DateTime monthBeforeTime = DateTime.Today.AddMonths(-1);

            // A null filter means the combined feed and is keyed as "all".
            string filterName = filter != null ? filter.UniqueName : "all";

            // The cache key holds user ID, filter name, start date and page size, so each user and
            // filter gets its own entry for five minutes; monthBeforeTime uses DateTime.Today, so
            // the key changes only once a day.
            PagedCollectionResultSet newsFeedPage =
                (PagedCollectionResultSet)
                    CacheHandler.Instance.GetCachedObject(_filteredItemsCacheDelegate, new object[] {filter, monthBeforeTime, user, pageSize}, TimeSpan.FromMinutes(_cacheTimeMinutes), "Newsfeed", user.ID.ToString(), filterName, monthBeforeTime.ToString(), pageSize.ToString());

            totalItems = newsFeedPage.TotalItems;

            return newsFeedPage.Collection;
        }


        /// <summary>
        /// Retrieves and filters the filtered news feed
        /// </summary>
        private PagedCollectionResultSet GetNewsFeedStories(IFilter filter, DateTime sinceDate, IUser user,
            int numItems)
        {
            IEnumerable<NewsFeedStory> feedStories;
            if (filter is ClubFilter) // all stories from a specific club ('allContent')
            {
                feedStories = GetClubNewsFeedStories(sinceDate, (ClubFilter) filter, numItems);
            }
            else if (filter is ActorCategoryFilter) // all stories from a category
            {
                feedStories = GetStoriesByActorCategory(sinceDate, (ActorCategoryFilter) filter);
            }
            else if (filter is AttachmentCategoryFilter)
            {
                feedStories = GetStoriesByAttachmentCategory(sinceDate, (AttachmentCategoryFilter) filter);
            }
            // Below this point there all specialized filters, we place them here so we can do some optimized fetching
            else if (filter is MyContentFilter) // this is the type "All my content" (My content), we can do an optimized thing for this
            {
                feedStories = GetMyContentNewsFeedStories(sinceDate, user, numItems);
            }
            else if (filter is BlogFilter) // "Sub content" (His content)
            {
                feedStories = GetBlogNewsFeedStories(sinceDate, (BlogFilter) filter, numItems);
            }
            else // all user subscribed blogs, clubs, etc
            {
                // fixes an issue where duplicate filters made it into the feed
                IEnumerable<IFilter> filters = GetFilters(user).Distinct(new FilterEqualityComparer());

                // All stories from actors of a subscribed category
                List<NewsFeedStory> storiesCollection = new List<NewsFeedStory>();
                IEnumerable<ActorCategoryFilter> actorCategoryFilters = filters.OfType<ActorCategoryFilter>();

                // retrieve the stories from actors that are in the categories we are subscribed to
                storiesCollection.AddRange(GetStoriesByActorCategory(sinceDate, actorCategoryFilters.ToArray()));

                // All stories with an attachment of a subsribed category
                IEnumerable<AttachmentCategoryFilter> attachmentCategoryFilters = filters.OfType<AttachmentCategoryFilter>();

                // retrieve the stories that are with attachments that are in the categories we are subscribed to
                storiesCollection.AddRange(GetStoriesByAttachmentCategory(sinceDate, attachmentCategoryFilters.ToArray()));

                // All stories from "All my clubs"
                IEnumerable<ClubFilter> clubFilters = filters.OfType<ClubFilter>();
                foreach (ClubFilter clubFilter in clubFilters)
                {
                    // Each club query is limited to numItems; the final Take applies the overall
                    // limit after merging.
                    storiesCollection.AddRange(GetClubNewsFeedStories(sinceDate, clubFilter, numItems));
                }

                // All stories from "My content"
                storiesCollection.AddRange(GetMyContentNewsFeedStories(sinceDate, user, numItems));

                // All stories from "My blog"
                IEnumerable<BlogFilter> blogFilters = filters.OfType<BlogFilter>();
                foreach (BlogFilter blogFilter in blogFilters)
                {
                    storiesCollection.AddRange(GetBlogNewsFeedStories(sinceDate, blogFilter, numItems));
                }

                // remove stories that were retrieved by more than one filter
                feedStories = storiesCollection.Distinct(new EntityEqualityComparer());
            }

            // The total is counted before Take, so it reports every matching story, not only the
            // numItems returned.
            int totalCount = feedStories.Count();
            // Sticky stories appear before story publication date
            feedStories = feedStories
                .OrderByDescending((story) => SubscribedFiltersManager.Instance.IsSticky(story, user))
                .ThenByDescending((story) => story.ActionDate);

            feedStories = feedStories.Take(numItems);

            return new PagedCollectionResultSet(feedStories.ToList(), totalCount);
        }

        /// <summary>
        /// Retrieves the NewsFeedStories from the default (not from a specific club) target.
        /// </summary>
        private IEnumerable<NewsFeedStory> GetDefaultTargetNewsFeedStories(DateTime sinceDate, NewsFeedActionCollection actions = null)
        {
            int dummy;
            // Fetches every published story on the default target, with no upper limit, because
            // category matching happens afterwards in memory.
            return NewsFeedHandler.Instance.GetNewsFeedStoriesByTarget(NewsFeedManager.Instance.GetDefaultTarget(), EntityStatus.Published, actions, sinceDate, DateTime.Now, 1, Int32.MaxValue, out dummy);
        }

        /// <summary>
        /// Retrieves the NewsFeedStories from a specific club.
        /// </summary>
        private IEnumerable<NewsFeedStory> GetClubNewsFeedStories(DateTime sinceDate, ClubFilter filter, int numItems)
        {
            int dummy;
            return NewsFeedHandler.Instance.GetNewsFeedStoriesByTarget(filter.Club, EntityStatus.Published, null, sinceDate, DateTime.Now, 1, numItems, out dummy);
        }

        /// <summary>
        /// Retrieves the newsfeed stories created by the current user
        /// </summary>
        private IEnumerable<NewsFeedStory> GetMyContentNewsFeedStories(DateTime sinceDate, IUser user, int numItems)
        {
            int dummy;
            return NewsFeedHandler.Instance.GetNewsFeedStories(NewsFeedType.Default, EntityStatus.Published, user, null, sinceDate, DateTime.Now, 1, numItems, out dummy);
        }

        /// <summary>
        /// Retrieves the user blog stories
        /// </summary>
        private IEnumerable<NewsFeedStory> GetBlogNewsFeedStories(DateTime sinceDate, BlogFilter filter, int numItems)
        {
            int dummy;
            // Only blog entry stories are returned for a user's blog target.
            NewsFeedActionCollection blogActions = new NewsFeedActionCollection { NewsFeedActions.BlogEntryAdded };
            return NewsFeedHandler.Instance.GetNewsFeedStoriesByTarget(filter.User, EntityStatus.Published, blogActions, sinceDate, DateTime.Now, 1, numItems, out dummy);
        }


        /// <summary>
        /// Retrieves all the stories with something of a specific category in them.
        /// </summary>
        private IEnumerable<NewsFeedStory> GetStoriesByAttachmentCategory(DateTime sinceDate,
            params AttachmentCategoryFilter[] filters)
        {
            IEnumerable<NewsFeedStory> newsFeedStories = GetDefaultTargetNewsFeedStories(sinceDate);

            return ApplyFilters(newsFeedStories, filters);
        }

        /// <summary>
        /// Retrieves all the stories created by users with a specific category.
        /// </summary>
        private IEnumerable<NewsFeedStory> GetStoriesByActorCategory(DateTime sinceDate, params ActorCategoryFilter[] filters)
        {
            // Default feed has other composition than a club feed
            NewsFeedActionCollection actions = new NewsFeedActionCollection();
            actions.Add(NewsFeedActions.BlogEntryAdded);
            actions.Add(NewsFeedActions.StatusUpdated);
            
            IEnumerable<NewsFeedStory> newsFeedStories = GetDefaultTargetNewsFeedStories(sinceDate, actions);

            return ApplyFilters(newsFeedStories, filters);
        }

        /// <summary>
        /// Retrieves a collection of newsfeedstories and filters the stories from all the provided categorical filters
        /// into an attachment collection. This collection is returned.
        /// </summary>
        private IEnumerable<NewsFeedStory> ApplyFilters(IEnumerable<NewsFeedStory> stories, params AttachmentCategoryFilter[] filters)
        {
            // A story that matches several categories is added once for each one; the combined
            // feed removes these duplicates later.
            List<NewsFeedStory> storiesCollection = new List<NewsFeedStory>();

            foreach (AttachmentCategoryFilter filter in filters)
            {
                // Each filter's Category is captured per iteration.
                storiesCollection.AddRange(stories.Where(story => HasAttchmentWithCategory(story, filter.Category)));
            }

            return storiesCollection;
        }

        /// <summary>
        /// Retrieves a collection of newsfeedstories and filters the stories from all the provided categorical filters
        /// into an actor collection. This collection is returned.
        /// </summary>
        private IEnumerable<NewsFeedStory> ApplyFilters(IEnumerable<NewsFeedStory> stories, params ActorCategoryFilter[] filters)
        {
            List<NewsFeedStory> storiesCollection = new List<NewsFeedStory>();

            foreach (ActorCategoryFilter filter in filters)
            {
                // Only actors whose author is a UserAuthor are matched; other authors never match
                // a category.
                storiesCollection.AddRange(stories.Where(story => HasActorWithCategory(story, filter.Category)));
            }

            return storiesCollection;
        }

        /// <summary>
        /// Retrieves true if any of the attachments contain one of the provided categories
        /// </summary>
        private bool HasAttchmentWithCategory(NewsFeedStory story, params ICategory[] categories)
        {
            // Get all attachments across all actors
            IEnumerable<IEntity> attachments = story.Actors.SelectMany(actor => actor.Attachments);

            // Return true if any of the attachments contain one of the categories
            return attachments.OfType<ICategorizableEntity>()
                .Any(attachment => EntityCategoriesContains(attachment, categories));
        }

        /// <summary>
        /// Retrieves true if any of the actors contain one of the provided categories
        /// </summary>
        private bool HasActorWithCategory(NewsFeedStory story, params ICategory[] categories)
        {
            // Return true if any of the actors are of type user and contain one of the categories
            return story.Actors.Select(actor => actor.Author).OfType<UserAuthor>()
                .Any(author => EntityCategoriesContains(author.User, categories));
        }

        private bool EntityCategoriesContains(ICategorizableEntity entity, params ICategory[] categories)
        {
            // Categories are compared as entities, not by reference.
            return entity.Categories.Intersect(categories, new EntityEqualityComparer()).Any();
        }

        public NewsFeedGlobalization Translations
        {
            get { return GlobalizationBuilderFactory.GetGlobalizationSectionInstance<NewsFeedGlobalization>(); }
        }
    }
}
