namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Events
{
    public partial class EditEvent
    {
        protected global::System.Web.UI.WebControls.Literal literalHeader;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events.EventForm eventForm;
    }
}
