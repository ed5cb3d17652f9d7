namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages
{
    public partial class ErrorNotFound
    {
        protected global::System.Web.UI.WebControls.Literal literalErrorHeading;
        protected global::System.Web.UI.WebControls.Literal literalErrorText;
    }
}
