// Stand-in for the host platform: keeps the namespace EPiServer.BaseLibrary.IO (imported by the project; its stream helper lives in EPiServer.Web.Hosting here).
namespace EPiServer.BaseLibrary.IO
{
    internal static class BaseLibraryIONamespace
    {
    }
}
