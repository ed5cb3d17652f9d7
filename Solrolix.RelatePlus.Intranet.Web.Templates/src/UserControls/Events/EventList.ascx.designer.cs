namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    public partial class EventList
    {
        protected global::System.Web.UI.WebControls.ListView listViewEvents;
    }
}
