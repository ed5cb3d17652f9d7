namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    public partial class ProfileBlogEntry
    {
        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs.SingleBlogEntry singleBlogEntry;
    }
}
