namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages
{
    public partial class Error
    {
        protected global::System.Web.UI.WebControls.Literal literalErrorHeading;
        protected global::System.Web.UI.WebControls.Literal literalErrorText;
    }
}
