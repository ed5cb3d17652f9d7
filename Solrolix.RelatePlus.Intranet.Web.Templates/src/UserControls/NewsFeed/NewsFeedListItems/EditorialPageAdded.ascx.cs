/*
 * Renders a news feed story about an editorial page being added. DataBind hides the item unless
 * the story is valid and its page attachment resolves to a page, then fills the action text.
 * GetActionText builds the sentence with a link to the page, adding a link to the club when the
 * story has one. GetContentText gives the page's intro when it is an editorial content page.
 */
using System.Linq;
using System.Web.UI;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    /// <summary>
    /// View class for EditorialPageAdded.ascx.cs
    /// </summary>
    public partial class EditorialPageAdded : NewsFeedListItemBase
    {
        public override void DataBind()
        {
            if (!IsValidStory<PageDataCommunityEntity>())
            {
                Visible = false;
                return;
            }

            // The page is checked here because GetActionText uses it without a null check.
            PageData editorialPage = EditorialPage;
            if (editorialPage == null)
            {
                Visible = false;
                return;
            }

            Visible = true;
            literalAction.Text = this.GetActionText();
        }

        public string GetActionText()
        {
            if (!IsValidStory<PageDataCommunityEntity>())
                return null;

            PageData editorialPage = EditorialPage;
            string pageName = EditorialManager.Instance.GetDisplayName(editorialPage).ToFormatted();
            string pageUrl = editorialPage.PageLink.GetUrl(false, false);
            string pageLink = this.BuildLink(pageUrl, pageName, true);

            string actionText;
            // Stories without a club use the plain wording, and club stories add a second link to
            // the club.
            if (Club == null)
            {
                actionText = string.Format(Translations.EditorialPageAdded, pageLink);
            }
            else
            {
                string clubLink = BuildLink(Club, Club.Header, false);
                actionText = string.Format(Translations.EditorialPageAddedInClub, pageLink, clubLink);
            }

            return actionText;
        }

        public string GetContentText()
        {
            PageData editorialPage = EditorialPage;

            string contentText = string.Empty;
            // Pages that are not editorial content pages give an empty string.
            if (editorialPage is IEditorialContentPage)
            {
                contentText = (editorialPage as IEditorialContentPage).MainIntro.ToFormattedHtml(true);
            }

            return contentText;
        }

        private PageData EditorialPage
        {
            get
            {
                // Looked up anew on every read, and only the story's first page attachment is
                // used.
                PageDataCommunityEntity attachment = NewsFeedManager.Instance.GetAttachmentOfType<PageDataCommunityEntity>(Story).FirstOrDefault();
                return EditorialManager.Instance.GetPage(attachment);
            }
        }
    }
}
