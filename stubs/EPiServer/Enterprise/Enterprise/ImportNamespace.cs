// Stand-in for the host platform: keeps the namespace EPiServer.Enterprise.Enterprise (imported by the project, none of its types used).
namespace EPiServer.Enterprise.Enterprise
{
    internal static class ImportNamespace
    {
    }
}
