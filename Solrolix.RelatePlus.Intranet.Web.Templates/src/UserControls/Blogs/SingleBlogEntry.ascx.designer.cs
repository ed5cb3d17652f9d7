namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
    public partial class SingleBlogEntry
    {
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkEditBlogEntry;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkWriteBlogEntry;

        protected BlogPost blogPost;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.CommentList commentList;

        protected BlogEntryList blogEntryList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;
    }
}
