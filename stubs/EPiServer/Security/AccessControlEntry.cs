// Stand-in for the host platform: the access one role or user has.
namespace EPiServer.Security
{
    public class AccessControlEntry
    {
        public AccessControlEntry(string name, AccessLevel access, SecurityEntityType entityType)
        {
            Name = name;
            Access = access;
            EntityType = entityType;
        }

        public string Name { get; private set; }

        public AccessLevel Access { get; private set; }

        public SecurityEntityType EntityType { get; private set; }
    }
}
