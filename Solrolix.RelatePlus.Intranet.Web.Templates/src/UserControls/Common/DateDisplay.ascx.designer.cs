namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class DateDisplay
    {
        protected global::System.Web.UI.WebControls.Literal literalMonth;

        protected global::System.Web.UI.WebControls.Literal literalYear;

        protected global::System.Web.UI.WebControls.Literal literalDay;
    }
}
