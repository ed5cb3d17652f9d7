// Stand-in for the host platform: a user's news feed, the stories published to it.
using System.Collections.Generic;
using EPiServer.Common;
using EPiServer.Common.Security;

namespace EPiServer.Community.NewsFeed
{
    public enum NewsFeedType
    {
        /// <summary>As a story query: the stories the user acted in.</summary>
        Default = 0,

        /// <summary>The user's own mini feed: the stories published to it.</summary>
        Local = 1,

        /// <summary>As a story query: the user's actions, stories published to the user's feeds and stories aimed at the user.</summary>
        PersonalWithFollowAndMyActions = 2
    }

    public class NewsFeed : FrameworkEntityBase
    {
        private readonly List<int> _storyIds = new List<int>();

        public NewsFeed(NewsFeedType type, IUser owner)
        {
            Type = type;
            Owner = owner;
        }

        internal NewsFeedType Type { get; private set; }

        internal IUser Owner { get; private set; }

        /// <summary>The IDs of the stories published to the feed.</summary>
        internal List<int> StoryIds
        {
            get { return _storyIds; }
        }
    }
}
