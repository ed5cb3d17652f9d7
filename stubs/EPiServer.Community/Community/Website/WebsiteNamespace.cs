// Stand-in for the host platform: the EPiServer.Community.Website namespace, imported by the project but none of its types used.
namespace EPiServer.Community.Website
{
    internal static class WebsiteNamespace
    {
    }
}
