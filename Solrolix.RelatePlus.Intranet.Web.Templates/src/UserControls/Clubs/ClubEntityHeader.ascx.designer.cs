namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
    public partial class ClubEntityHeader
    {
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkClub;

        protected global::System.Web.UI.WebControls.Image imageClubImage;

        protected global::System.Web.UI.WebControls.Literal literalClubName;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEditClub;

        protected global::EPiServer.Web.WebControls.MenuList menuList;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderJoiningNotAllowed;

        protected global::System.Web.UI.WebControls.Literal literalJoiningNotAllowed;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderNotMember;

        protected global::System.Web.UI.WebControls.Literal literalNotMemberText;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonJoinClub;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderMember;

        protected global::System.Web.UI.WebControls.Literal literalMemberText;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonLeaveClub;
    }
}
