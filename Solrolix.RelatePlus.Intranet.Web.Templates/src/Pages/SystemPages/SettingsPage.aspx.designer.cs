namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.SystemPages
{
    public partial class SettingsPage
    {
        protected global::System.Web.UI.WebControls.Literal literalSettings;
    }
}
