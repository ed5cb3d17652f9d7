namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial
{
    public partial class RssReader
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.WebControls.Literal literalError;

        protected global::System.Web.UI.WebControls.Repeater repeaterItems;
    }
}
