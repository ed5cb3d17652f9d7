/*
 * Renders one blog entry as a header, a relative creation time and a body. The parent sets Entry
 * and, optionally, DisplaySnippet, then calls DataBind. Snippet mode passes the body through the
 * 250 overload and shows a read-more link to the entry. Otherwise the full body is rendered.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs
{
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs;
    using Solrolix.RelatePlus.Intranet.Utilities.Text;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

    using EPiServer.Community.Blog;

    public class BlogPost : RelatePlusUserControlBase<GeneralBlogsGlobalization>
    {
        protected Literal literalHeader;
        protected Literal literalTimeAgo;
        protected Literal literalBlogContent;
        protected HyperLink hyperLinkViewMore;

        /// <summary>
        /// Must be set before DataBind; a null entry leaves every control untouched.
        /// </summary>
        public Entry Entry
        {
            get; set;
        }

        /// <summary>
        /// Defaults to false, which renders the full body and never makes the read-more link
        /// visible here.
        /// </summary>
        public bool DisplaySnippet
        {
            get; set;
        }

        public override void DataBind()
        {
            if (this.Entry == null)
            {
                return;
            }

            this.literalHeader.Text = this.Entry.Header.ToFormatted(false);
            this.literalTimeAgo.Text = this.Entry.Created.ToFormatted();

            if (this.DisplaySnippet)
            {
                // The 250 overload is used only in snippet mode, and the link is the sole way to
                // reach the full entry from that view.
                this.literalBlogContent.Text = this.Entry.Body.ToFormattedHtml(250);

                this.hyperLinkViewMore.Visible = true;
                this.hyperLinkViewMore.Text = this.Translations.ReadMoreHeading;
                this.hyperLinkViewMore.NavigateUrl = this.Entry.GetUrl();
            }
            else
            {
                // The full body uses the false overload, the same one the header uses.
                this.literalBlogContent.Text = this.Entry.Body.ToFormattedHtml(false);
            }
        }
    }
}
