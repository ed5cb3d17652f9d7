namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected
{
    public partial class Members
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.FilterSelection filterSelection;
        protected global::System.Web.UI.WebControls.Literal literalHeading;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members.MembersList membersList;
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
