// Stand-in for the host platform: a forum topic, the first message of a thread.
using EPiServer.Common;
using EPiServer.Common.Categories;

namespace EPiServer.Community.Forum
{
    public class Topic : Message, ICategorizableEntity
    {
        public Topic(RoomBase room, string header, string body, IAuthor author)
            : base(header, body, author)
        {
            Room = room;
        }

        /// <summary>The author as a community user; null when a guest wrote the topic.</summary>
        public new UserAuthor Author
        {
            get { return base.Author as UserAuthor; }
        }

        public RoomBase Room { get; private set; }

        public EPiServer.Community.Poll.Poll Poll { get; set; }

        /// <summary>The number of stored replies to the topic.</summary>
        public int NumReplies
        {
            get { return ForumHandler.Instance.CountReplies(this); }
        }
    }
}
