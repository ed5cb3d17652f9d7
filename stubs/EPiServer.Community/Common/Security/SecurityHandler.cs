// Stand-in for the host platform: group look-up and creation, over the community's user store.
using EPiServer.Community;

namespace EPiServer.Common.Security
{
    public class SecurityHandler
    {
        private static readonly SecurityHandler _instance = new SecurityHandler();

        public static SecurityHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Null when no group has the name.</summary>
        public IGroup GetGroupByName(string name)
        {
            return CommunitySystem.CurrentContext.DefaultSecurity.GetGroupByName(name);
        }

        public IGroup AddGroup(IGroup group)
        {
            return CommunitySystem.CurrentContext.DefaultSecurity.AddGroup(group);
        }
    }
}
