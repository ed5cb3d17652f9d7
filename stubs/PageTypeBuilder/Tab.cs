// Stand-in for the host platform: an edit tab that page values are grouped on.
using EPiServer.Security;

namespace PageTypeBuilder
{
    public abstract class Tab
    {
        public abstract string Name { get; }

        public abstract AccessLevel RequiredAccess { get; }

        public abstract int SortIndex { get; }
    }
}
