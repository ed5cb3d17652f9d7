/*
 * Search result row for a club. It links both the thumbnail and the title to the club's URL and
 * renders its body as formatted HTML.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Club;
using EPiServer.Web;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    public class ClubSearchResultItem : SearchResultItemBase
    {
        protected HyperLink hyperLinkImageThumbnail;
        protected HyperLink hyperLinkTitle;
        protected Literal literalBody;

        public override void DataBind()
        {
            var club = Item as Club;

            // If the item is not a Club, nothing is bound, and base.DataBind is not called either.
            if (club == null) return;

            hyperLinkImageThumbnail.NavigateUrl = club.GetUrl();
            hyperLinkImageThumbnail.ImageUrl = ImageUrlUtility.GetClubImageUrl(club, ImageSizes.PhotoThumbnail);
            hyperLinkTitle.Text = club.Header.ToFormatted();
            hyperLinkTitle.NavigateUrl = club.GetUrl();
            literalBody.Text = club.Body.ToFormattedHtml(true);

            base.DataBind();
        }
    }
}
