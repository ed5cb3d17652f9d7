// Stand-in for the host platform: a forum room (a club's or a global one) holding topics.
using EPiServer.Common;
using EPiServer.Common.Owner;

namespace EPiServer.Community.Forum
{
    public abstract class RoomBase : FrameworkEntityBase, IOwnable
    {
        protected RoomBase(Forum forum, string name, string description)
        {
            Forum = forum;
            Name = name;
            Description = description;
            OwnedBy = new OwnerInfo();
        }

        internal Forum Forum { get; private set; }

        internal string Name { get; private set; }

        internal string Description { get; private set; }

        public OwnerInfo OwnedBy { get; private set; }
    }

    public class Room : RoomBase
    {
        /// <summary>forum may be null (a club's room belongs to no forum).</summary>
        public Room(Forum forum, string name, string description, IAuthor author)
            : base(forum, name, description)
        {
            Author = author;
        }

        internal IAuthor Author { get; private set; }
    }
}
