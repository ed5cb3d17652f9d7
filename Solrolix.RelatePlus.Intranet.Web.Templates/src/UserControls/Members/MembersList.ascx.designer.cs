namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members
{
    public partial class MembersList
    {
        protected global::System.Web.UI.WebControls.ListView listViewMembers;
    }
}
