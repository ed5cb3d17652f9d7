namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class Clubs
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
        protected global::System.Web.UI.WebControls.Literal literalHeading;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderAddClub;
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkCreateClub;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubForm clubForm;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubList clubList;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
