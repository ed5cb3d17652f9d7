/*
 * Renders a blog entry search hit as a thumbnail of the author's profile image, a title and a
 * formatted body, with both the thumbnail and the title linking to the entry.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Community.Blog;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public class EntrySearchResultItem : SearchResultItemBase
    {
        protected HyperLink hyperLinkImageThumbnail;
        protected HyperLink hyperLinkTitle;
        protected Literal literalBody;

        public override void DataBind()
        {
            var entry = Item as Entry;

            if (entry == null)
            {
                // A hit that is not a blog entry leaves the item unbound, and base.DataBind is
                // skipped.
                return;
            }

            // Only a user author has a profile image; an entry by any other author type gets no
            // user, and so the default image.
            var userAuthor = entry.Author as UserAuthor;
            var user = userAuthor != null ? userAuthor.User : null;
            hyperLinkImageThumbnail.ImageUrl = ImageUrlUtility.GetProfileImageUrl(user, ImageSizes.PhotoThumbnail);
            hyperLinkImageThumbnail.NavigateUrl = entry.GetUrl();
            hyperLinkTitle.Text = entry.Header.ToFormatted();
            hyperLinkTitle.NavigateUrl = entry.GetUrl(); 
            literalBody.Text = entry.Body.ToFormattedHtml(true);
            // base.DataBind runs last, after the child controls have their values.
            base.DataBind();
        }
    }
}
