/*
 * Fills an editorial search result from Item. The item must be a PageDataCommunityEntity that
 * resolves to a page through EditorialManager; otherwise the method returns and the controls keep
 * their markup defaults. The title links to the page, and for content pages the formatted intro is
 * shown.
 */
using System.Web.UI.WebControls;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    /// <summary>
    /// Control for displaying an editorial search result.
    /// </summary>
    public partial class EditorialSearchResultItem : SearchResultItemBase
    {
        /// <summary>
        /// Process the <see cref="M:System.Web.UI.Control.OnLoad"/> event.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnLoad(System.EventArgs e)
        {
            var pageEntity = Item as PageDataCommunityEntity;
            if(pageEntity == null)
            {
                return;
            }
            var page = EditorialManager.Instance.GetPage(pageEntity);
            if(page == null)
            {
                return;
            }
            hyperLinkTitle.Text = page.PageName;
            hyperLinkTitle.NavigateUrl = page.PageLink.GetUrl(false, false);
            // Only IEditorialContentPage pages show the body placeholder, so other pages show only
            // the title link.
            if(page is IEditorialContentPage)
            {
                placeHolderBody.Visible = true;
                var contentPage = (IEditorialContentPage)page;
                // MainIntro is rendered as formatted HTML into the literal.
                literalBody.Text = contentPage.MainIntro.ToFormattedHtml(true);
            }
            base.OnLoad(e);
        }
    }
}
