// Stand-in for the host platform: the EPiServer.Community.Security namespace, imported by the project but none of its types used.
namespace EPiServer.Community.Security
{
    internal static class SecurityNamespace
    {
    }
}
