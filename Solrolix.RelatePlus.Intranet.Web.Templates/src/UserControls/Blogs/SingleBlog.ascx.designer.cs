namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
    public partial class SingleBlog
    {
        protected BlogPost blogPost;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderBlogEntryList;

        protected global::System.Web.UI.WebControls.Literal literalListHeader;

        protected BlogEntryList blogEntryList;

        protected global::Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.Paging paging;

        protected global::System.Web.UI.WebControls.PlaceHolder itemPlaceHolderBlankState;

        protected global::System.Web.UI.WebControls.Literal literalNoEntries;

        protected global::System.Web.UI.WebControls.HyperLink hyperLinkWriteBlogEntry;
    }
}
