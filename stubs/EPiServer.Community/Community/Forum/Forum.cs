// Stand-in for the host platform: a forum, the parent of rooms.
using EPiServer.Common;

namespace EPiServer.Community.Forum
{
    public class Forum : FrameworkEntityBase
    {
        public Forum(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }
}
