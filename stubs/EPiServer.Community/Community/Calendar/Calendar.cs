// Stand-in for the host platform: a calendar of events (a club's or a global one).
using EPiServer.Common;
using EPiServer.Common.Owner;

namespace EPiServer.Community.Calendar
{
    public class Calendar : FrameworkEntityBase, IOwnable
    {
        public Calendar(string name)
        {
            Name = name;
            OwnedBy = new OwnerInfo();
        }

        internal string Name { get; private set; }

        public OwnerInfo OwnedBy { get; private set; }
    }
}
