// Stand-in for the host platform: a blog (a club's news blog or a user's own).
using EPiServer.Common;
using EPiServer.Common.Owner;

namespace EPiServer.Community.Blog
{
    public class Blog : FrameworkEntityBase, IOwnable
    {
        public Blog(string name, string description, IAuthor author)
        {
            Name = name;
            Description = description;
            Author = author;
            OwnedBy = new OwnerInfo();
        }

        internal string Name { get; private set; }

        internal string Description { get; private set; }

        internal IAuthor Author { get; private set; }

        public OwnerInfo OwnedBy { get; private set; }
    }
}
