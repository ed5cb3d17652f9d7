namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs
{
    public partial class ClubAddMembers
    {
        protected global::System.Web.UI.WebControls.Literal literalMembersToAdd;
        protected global::System.Web.UI.WebControls.LinkButton linkButtonAdd;
    }
}
