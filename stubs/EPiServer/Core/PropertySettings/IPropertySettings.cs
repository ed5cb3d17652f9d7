// Stand-in for the host platform: settings attached to a kind of page value.
namespace EPiServer.Core.PropertySettings
{
    public interface IPropertySettings
    {
        IPropertySettings GetDefaultValues();
    }
}
