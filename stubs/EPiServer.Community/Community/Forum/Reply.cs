// Stand-in for the host platform: a reply to a forum topic.
using EPiServer.Common;

namespace EPiServer.Community.Forum
{
    public class Reply : Message
    {
        private readonly Topic _topic;

        public Reply(Topic topic, string header, string body, IAuthor author)
            : base(header, body, author)
        {
            _topic = topic;
        }

        /// <summary>The topic as the forum holds it now.</summary>
        public Topic Topic
        {
            get { return _topic == null ? null : ForumHandler.Instance.GetTopic(_topic.ID) ?? _topic; }
        }
    }
}
