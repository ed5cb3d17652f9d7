// Stand-in for the host platform: the EPiServer.Common.Extensions namespace, imported by the project but none of its types used.
namespace EPiServer.Common.Extensions
{
    internal static class ExtensionsNamespace
    {
    }
}
