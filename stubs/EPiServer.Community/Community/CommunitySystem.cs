// Stand-in for the host platform: the entry point of the community, with its user store.
namespace EPiServer.Community
{
    public static class CommunitySystem
    {
        private static readonly CommunityContext _currentContext = new CommunityContext();

        public static CommunityContext CurrentContext
        {
            get { return _currentContext; }
        }
    }

    public class CommunityContext
    {
        private readonly CommunitySecurity _defaultSecurity = new CommunitySecurity();

        public CommunitySecurity DefaultSecurity
        {
            get { return _defaultSecurity; }
        }
    }
}
