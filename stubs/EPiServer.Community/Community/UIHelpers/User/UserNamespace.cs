// Stand-in for the host platform: the EPiServer.Community.UIHelpers.User namespace, imported by the project but none of its types used.
namespace EPiServer.Community.UIHelpers.User
{
    internal static class UserNamespace
    {
    }
}
