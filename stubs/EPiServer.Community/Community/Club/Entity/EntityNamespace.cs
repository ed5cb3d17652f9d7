// Stand-in for the host platform: the EPiServer.Community.Club.Entity namespace, imported by the project but none of its types used.
namespace EPiServer.Community.Club.Entity
{
    internal static class EntityNamespace
    {
    }
}
