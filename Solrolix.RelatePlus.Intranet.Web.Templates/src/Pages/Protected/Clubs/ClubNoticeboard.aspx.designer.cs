namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class ClubNoticeboard
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.SingleBlog singleBlog;
    }
}
