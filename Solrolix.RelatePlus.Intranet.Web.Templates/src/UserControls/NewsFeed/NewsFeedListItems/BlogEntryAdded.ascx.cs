/*
 * Shows a news feed story about a newly added blog entry. DataBind first checks that the story
 * carries an Entry attachment, then fills the action line and the entry body. The action text
 * passes the entry link as the first format argument and a second link as the other. That second
 * link points to the actor's blog, or to the club's notice board when Club is set, and both are
 * built through translated format strings.
 */
using EPiServer.Community.Blog;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using System.Linq;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class BlogEntryAdded : NewsFeedListItemBase
    {
        /// <summary>
        /// Stories without an Entry attachment hide the item, so DataBind never fills literalAction
        /// and literalContent for them.
        /// </summary>
        public override void DataBind()
        {
            if (!IsValidStory<Entry>())
            {
                Visible = false;
                return;
            }

            Visible = true;
            literalAction.Text = GetActionText();
            literalContent.Text = GetContentText();
        }

        public string GetActionText()
        {
            // Returns null when the story has no Entry attachment, which also makes the First call
            // below safe.
            if (!IsValidStory<Entry>())
            {
                return null;
            }

            Entry entry = NewsFeedManager.Instance.GetAttachmentOfType<Entry>(Story).First();
            string entryLink = BuildLink(entry, entry.Header, true);
            string result = null;
            // Without a club, the entry is described as posted to the acting user's own blog,
            // whose name is shown in the possessive.
            if (Club == null)
            {
                string userBlogLink = BuildLink(ActorUser, string.Format(Translations.UserBlogLink, ActorUser.GetDisplayName(false).GetPossessiveCase()), false);
                result = string.Format(Translations.BlogEntryAdded, entryLink, userBlogLink);
            }
            else
            {
                string clubNoticeBoardUrl = ClubUrlUtility.GetClubNoticeboardUrl(Club);
                string clubNoticeBoard = BuildLink(clubNoticeBoardUrl, string.Format(Translations.ClubNoticeBoard, Club.Header.GetPossessiveCase()), false);
                result = string.Format(Translations.ClubBlogEntryAdded, entryLink, clubNoticeBoard);
            }

            return result;
        }

        public string GetContentText()
        {
            // No attachment check is made here; DataBind calls this only after IsValidStory has
            // passed.
            Entry entry = NewsFeedManager.Instance.GetAttachmentOfType<Entry>(Story).FirstOrDefault();
            // Links inside the formatted entry body are set to open in a new window.
            const bool openLinksInNewWindow = true;
            return entry.Body.ToFormattedHtml(openLinksInNewWindow);
        }
    }
}
