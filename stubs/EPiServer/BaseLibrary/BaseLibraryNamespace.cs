// Stand-in for the host platform: keeps the namespace EPiServer.BaseLibrary (imported by the project, none of its types used).
namespace EPiServer.BaseLibrary
{
    internal static class BaseLibraryNamespace
    {
    }
}
