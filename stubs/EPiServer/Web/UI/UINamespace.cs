// Stand-in for the host platform: keeps the EPiServer.Web.UI namespace the project imports (no type of it is used).
namespace EPiServer.Web.UI
{
    internal static class UINamespace
    {
    }
}
