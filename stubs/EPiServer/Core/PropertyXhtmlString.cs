// Stand-in for the host platform: a rich-text (XHTML) value of a page.
namespace EPiServer.Core
{
    public class PropertyXhtmlString : PropertyString
    {
        public override string ToWebString()
        {
            return ToString();
        }
    }
}
