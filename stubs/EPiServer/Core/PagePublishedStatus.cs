// Stand-in for the host platform: which publishing state a page check asks for.
namespace EPiServer.Core
{
    public enum PagePublishedStatus
    {
        Ignore,
        Published
    }
}
