// Stand-in for the host platform: the EPiServer.Common.Cultures namespace, imported by the project but none of its types used.
namespace EPiServer.Common.Cultures
{
    internal static class CulturesNamespace
    {
    }
}
