namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubNoticeboardEntry
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.SingleBlogEntry singleBlogEntry;
    }
}
