// Stand-in for the host platform: the EPiServer.Common.Message namespace, imported by the project but none of its types used.
namespace EPiServer.Common.Message
{
    internal static class MessageNamespace
    {
    }
}
