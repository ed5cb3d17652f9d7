namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    public partial class SingleEvent
    {
        protected global::System.Web.UI.WebControls.Literal literalHeader;
        protected global::System.Web.UI.WebControls.Literal literalDateAgo;
        protected global::System.Web.UI.WebControls.Literal literalBy;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEventCreator;
        protected global::System.Web.UI.WebControls.Literal literalBody;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderEdit;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEdit;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.AttributeList attributeList;
    }
}
