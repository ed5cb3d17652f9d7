namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile
{
    public partial class StatusField
    {
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderDisplay;

        protected global::System.Web.UI.WebControls.Literal literalStatusmessageDateUpdated;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonEnableUpdateStatus;

        protected global::System.Web.UI.WebControls.Literal literalStatusMessage;

        protected global::System.Web.UI.WebControls.PlaceHolder placerHolderEdit;

        protected global::System.Web.UI.WebControls.Literal literalStatusmessageDateUpdatedEdit;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonUpdateStatus;

        protected global::System.Web.UI.WebControls.TextBox textBoxProfileStatus;
    }
}
