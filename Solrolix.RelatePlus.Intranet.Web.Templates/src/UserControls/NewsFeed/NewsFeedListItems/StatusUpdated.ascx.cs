/*
 * News feed item that shows a status update story whose attachment is a blog entry. DataBind hides
 * the control when the story has no valid entry. Otherwise it writes the translated action text
 * containing the entry body, and links the first actor's profile picture to that actor's page.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class StatusUpdated : NewsFeedListItemBase
    {
        public override void DataBind()
        {
            if (!IsValidStory<EPiServer.Community.Blog.Entry>())
            {
                Visible = false;
                return;
            }
            Visible = true;

            /// Set text
            literalAction.Text = GetActionText();

            // Only the first actor is shown, and its author must be a UserAuthor or the cast
            // throws.
            var user = ((UserAuthor)Story.Actors.First().Author).User;
            imageContent.ImageUrl = user.GetProfileImageUrl(ImageSizes.PhotoThumbnail);
            hyperLinkContent.NavigateUrl = user.GetUrl();
        }

        public string GetActionText()
        {
            var blogEntry = NewsFeedManager.Instance
                .GetAttachmentOfType<EPiServer.Community.Blog.Entry>(Story)
                .FirstOrDefault();
            
            // The first attached blog entry's body is formatted as plain text and placed into the
            // StatusUpdated template.
            return string.Format(Translations.StatusUpdated, blogEntry.Body.ToFormatted(false));
        }
    }
}
