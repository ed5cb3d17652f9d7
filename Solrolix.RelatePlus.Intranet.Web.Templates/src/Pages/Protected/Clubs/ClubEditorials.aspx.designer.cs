namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubEditorials
    {
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCreateEditorial;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkCreateEditorial;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial.EditorialList editorialList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
