// Stand-in for the host platform: the store of news-feed actions, feeds and stories.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Security;

namespace EPiServer.Community.NewsFeed
{
    public class NewsFeedHandler : FrameworkFactoryBase
    {
        private static readonly NewsFeedHandler _instance = new NewsFeedHandler();
        private readonly EntityStore<NewsFeedAction> _actions = new EntityStore<NewsFeedAction>();
        private readonly EntityStore<NewsFeed> _feeds = new EntityStore<NewsFeed>();
        private readonly EntityStore<NewsFeedStory> _stories = new EntityStore<NewsFeedStory>();

        public static NewsFeedHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler StoryPublished;

        public NewsFeedAction AddAction(NewsFeedAction action)
        {
            return _actions.Add(action);
        }

        /// <summary>The stored action of that name (the same instance every time); null when none.</summary>
        public NewsFeedAction GetAction(string name)
        {
            return _actions.All.OrderBy(a => a.ID).FirstOrDefault(a => a.Name == name);
        }

        public NewsFeed AddNewsFeed(NewsFeed feed)
        {
            return _feeds.Add(feed);
        }

        /// <summary>Null when the user has no feed of the type.</summary>
        public NewsFeed GetNewsFeedByUser(IUser user, NewsFeedType type)
        {
            return _feeds.All.OrderBy(f => f.ID).FirstOrDefault(f => f.Type == type && IsUser(f.Owner, user));
        }

        public NewsFeedStory AddStory(NewsFeedStory story)
        {
            story.ActionDate = DateTime.Now;
            _stories.Add(story);
            OnEntityAdded(story);
            return story;
        }

        /// <summary>Puts the story in the feed and raises StoryPublished.</summary>
        public void PublishStory(NewsFeed feed, NewsFeedStory story)
        {
            NewsFeed stored = _feeds.Get(feed.ID) ?? feed;
            lock (stored.StoryIds)
            {
                if (!stored.StoryIds.Contains(story.ID))
                {
                    stored.StoryIds.Add(story.ID);
                }
            }
            HandlerEvents.Raise(StoryPublished, this, "StoryPublished", story);
        }

        /// <summary>The user's stories as the feed type defines them (see NewsFeedType), newest first.</summary>
        public List<NewsFeedStory> GetNewsFeedStories(NewsFeedType type, EntityStatus status, IUser user, NewsFeedActionCollection actions, DateTime from, DateTime to, int page, int pageSize, out int totalItems)
        {
            List<NewsFeed> feeds = _feeds.All.Where(f => IsUser(f.Owner, user) && (type != NewsFeedType.Local || f.Type == NewsFeedType.Local)).ToList();
            Func<NewsFeedStory, bool> inFeed = s => feeds.Any(f => f.StoryIds.Contains(s.ID));
            Func<NewsFeedStory, bool> byUser = s => s.Actors.Any(a => a.Author is UserAuthor && IsUser(((UserAuthor)a.Author).User, user));
            Func<NewsFeedStory, bool> atUser = s => s.Targets.Any(t => t is IUser && IsUser((IUser)t, user));
            Func<NewsFeedStory, bool> belongs;
            switch (type)
            {
                case NewsFeedType.Local:
                    belongs = inFeed;
                    break;
                case NewsFeedType.Default:
                    belongs = byUser;
                    break;
                default:
                    belongs = s => byUser(s) || inFeed(s) || atUser(s);
                    break;
            }
            return Select(_stories.All.Where(belongs), status, actions, from, to, page, pageSize, out totalItems);
        }

        /// <summary>
        /// The stories aimed at the target, for a user also those published to the user's feeds, newest first. A from
        /// or to of DateTime.MinValue sets no limit.
        /// </summary>
        public List<NewsFeedStory> GetNewsFeedStoriesByTarget(IEntity target, EntityStatus status, NewsFeedActionCollection actions, DateTime from, DateTime to, int page, int pageSize, out int totalItems)
        {
            List<NewsFeed> feeds = _feeds.All.Where(f => IsUser(f.Owner, target as IUser)).ToList();
            IEnumerable<NewsFeedStory> stories = _stories.All.Where(s => target != null
                && (s.Targets.Any(t => t != null && EntityEqualityComparer.AreSame(t, target)) || feeds.Any(f => f.StoryIds.Contains(s.ID))));
            return Select(stories, status, actions, from, to, page, pageSize, out totalItems);
        }

        private static List<NewsFeedStory> Select(IEnumerable<NewsFeedStory> stories, EntityStatus status, NewsFeedActionCollection actions, DateTime from, DateTime to, int page, int pageSize, out int totalItems)
        {
            List<int> actionIds = (actions ?? new NewsFeedActionCollection()).Where(a => a != null).Select(a => a.ID).ToList();
            stories = stories
                .Where(s => s.Status.Matches(status)
                    && (actionIds.Count == 0 || actionIds.Contains(s.Action.ID))
                    && (from == DateTime.MinValue || s.ActionDate >= from)
                    && (to == DateTime.MinValue || s.ActionDate <= to))
                .OrderByDescending(s => s.ActionDate)
                .ThenByDescending(s => s.ID);
            return EntityStore.Page(stories, page, pageSize, out totalItems);
        }

        private static bool IsUser(IUser candidate, IUser user)
        {
            return candidate != null && user != null && candidate.ID == user.ID;
        }
    }
}
