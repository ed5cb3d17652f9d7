// Stand-in for the host platform: the EPiServer.Common.Diagnostics namespace, imported by the project but none of its types used.
namespace EPiServer.Common.Diagnostics
{
    internal static class DiagnosticsNamespace
    {
    }
}
