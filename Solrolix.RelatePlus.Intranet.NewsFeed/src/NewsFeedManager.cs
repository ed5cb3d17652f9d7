/*
 * Offers news feed helpers through one static instance: finding or registering a named action,
 * pulling typed attachments from a story's actors, using the community member group as the default
 * target, and evicting a story author's cached feed. The methods share no state beyond that
 * instance.
 */
using System.Collections.Generic;
using System.Linq;
using EPiServer.Community.NewsFeed;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Common.Cache;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
	public class NewsFeedManager
	{
        #region Members

        private static NewsFeedManager _instance = new NewsFeedManager();

        #endregion

        #region Properties

        public static NewsFeedManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Capabilities take effect only when no action with this name exists yet; an existing
        /// action is returned unchanged.
        /// </summary>
        internal NewsFeedAction GetOrCreateAction(string name, NewsFeedActionCapability capabilities = NewsFeedActionCapability.None)
        {
            var action = NewsFeedHandler.Instance.GetAction(name);

            if (action == null)
                action = NewsFeedHandler.Instance.AddAction(new NewsFeedAction(name, capabilities));

            return action;
        }


        public IEnumerable<T> GetAttachmentOfType<T>(NewsFeedStory story) where T : class, IEntity
        {
            // Attachments from every actor are flattened into one sequence before filtering by
            // runtime type.
            return story.Actors.SelectMany(actor => actor.Attachments).OfType<T>();
        }

        /// <summary>
        /// Gets the default target.
        /// </summary>
        public IEntity GetDefaultTarget()
        {
            return SecurityManager.Instance.GetCommunityMemberGroup();
        }


        /// <summary>
        /// Clears the news feed cache.
        /// </summary>
        /// <param name="story">The story.</param>
        internal void ClearNewsFeedCache(NewsFeedStory story)
        {
            // Only the first actor is considered; if its author is not a user author, nothing is
            // evicted.
            var actor = story.Actors.FirstOrDefault();
            IUser author = null;
            if (actor.Author is UserAuthor && (actor.Author as UserAuthor).User != null)
            {
                author = (actor.Author as UserAuthor).User;
            }

            if (author == null)
                return;

            // The cache key is the pair "Newsfeed" plus the author's ID.
            CacheHandler.Instance.RemoveCachedObject(new string[] {"Newsfeed", author.ID.ToString()});
        }

        #endregion
    }
}
