// Stand-in for the host platform: keeps the namespace EPiServer.ApplicationModules (imported by the project, none of its types used).
namespace EPiServer.ApplicationModules
{
    internal static class ApplicationModulesNamespace
    {
    }
}
