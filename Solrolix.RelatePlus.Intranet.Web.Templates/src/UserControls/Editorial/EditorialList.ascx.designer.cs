namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial
{
    public partial class EditorialList
    {
        protected global::System.Web.UI.WebControls.Literal literalColumnTitle;

        protected global::System.Web.UI.WebControls.ListView listViewEditorialPages;
    }
}
