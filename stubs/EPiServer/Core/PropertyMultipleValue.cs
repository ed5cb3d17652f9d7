// Stand-in for the host platform: a value holding several choices as one comma-separated text.
namespace EPiServer.Core
{
    public class PropertyMultipleValue : PropertyString
    {
    }
}
