// Stand-in for the host platform: a text value of a page.
namespace EPiServer.Core
{
    public class PropertyString : PropertyData
    {
        public string String
        {
            get { return (string)Value; }
            set { Value = value; }
        }

        public override object Value
        {
            get { return base.Value; }
            set { base.Value = value == null ? null : value.ToString(); }
        }
    }
}
