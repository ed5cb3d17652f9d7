using EPiServer.Community.NewsFeed;

using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    /// <summary>
    /// A collection of actions that can be used to create NewsFeedStories.
    /// </summary>
    public static class NewsFeedActions
    {
        /// <summary>
        /// GetOrCreateAction is given a capability, which applies only when the action is first
        /// created; an action that already exists keeps its stored capability.
        /// </summary>
        static NewsFeedActions()
        {
            // The action capability is only set once upon creation
            CommentAdded = NewsFeedManager.Instance.GetOrCreateAction("CommentAdded", NewsFeedActionCapability.None);
            EventAdded = NewsFeedManager.Instance.GetOrCreateAction("EventAdded", NewsFeedActionCapability.None);
            ImageAdded = NewsFeedManager.Instance.GetOrCreateAction("ImageAdded", NewsFeedActionCapability.None);
            BlogEntryAdded = NewsFeedManager.Instance.GetOrCreateAction("BlogEntryAdded", NewsFeedActionCapability.None);
            TopicAdded = NewsFeedManager.Instance.GetOrCreateAction("TopicAdded", NewsFeedActionCapability.None);
            TopicReplyAdded = NewsFeedManager.Instance.GetOrCreateAction("TopicReplyAdded", NewsFeedActionCapability.None);
            StatusUpdated = NewsFeedManager.Instance.GetOrCreateAction("StatusUpdated", NewsFeedActionCapability.None);
            ClubMembershipAdded = NewsFeedManager.Instance.GetOrCreateAction("ClubMembershipAdded", NewsFeedActionCapability.None);
            DocumentAdded = NewsFeedManager.Instance.GetOrCreateAction("DocumentAdded", NewsFeedActionCapability.None);
            EditorialPageAdded = NewsFeedManager.Instance.GetOrCreateAction("EditorialPageAdded", NewsFeedActionCapability.None);            
        }

        /// <summary>
        /// Indicates that someone added a comment on a piece of content
        /// </summary>
        public static NewsFeedAction CommentAdded { get; private set; }
        
        /// <summary>
        /// Indicates that someone added a new event to a club.
        /// </summary>
        public static NewsFeedAction EventAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added a new blog posting.
        /// </summary>
        public static NewsFeedAction BlogEntryAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added new images to an album.
        /// </summary>
        public static NewsFeedAction ImageAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added a new topic.
        /// </summary>
        public static NewsFeedAction TopicAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added a reply to a topic.
        /// </summary>
        public static NewsFeedAction TopicReplyAdded { get; private set; }

        /// <summary>
        /// Indicates that someone updated their status.
        /// </summary>
        public static NewsFeedAction StatusUpdated { get; private set; }

        /// <summary>
        /// Indicates that someone joined a club
        /// </summary>
        public static NewsFeedAction ClubMembershipAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added a document
        /// </summary>
        public static NewsFeedAction DocumentAdded { get; private set; }

        /// <summary>
        /// Indicates that someone added an editorialpage
        /// </summary>
        public static NewsFeedAction EditorialPageAdded { get; private set; }
    }
}
