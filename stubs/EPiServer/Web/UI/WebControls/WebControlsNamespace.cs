// Stand-in for the host platform: keeps the EPiServer.Web.UI.WebControls namespace the project imports (no type of it is used).
namespace EPiServer.Web.UI.WebControls
{
    internal static class WebControlsNamespace
    {
    }
}
