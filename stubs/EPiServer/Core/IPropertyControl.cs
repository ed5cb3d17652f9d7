// Stand-in for the host platform: the edit control of a page value.
namespace EPiServer.Core
{
    public interface IPropertyControl
    {
    }
}
