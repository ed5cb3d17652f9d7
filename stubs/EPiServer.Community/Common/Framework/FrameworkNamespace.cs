// Stand-in for the host platform: the EPiServer.Common.Framework namespace, imported by the project but none of its types used.
namespace EPiServer.Common.Framework
{
    internal static class FrameworkNamespace
    {
    }
}
