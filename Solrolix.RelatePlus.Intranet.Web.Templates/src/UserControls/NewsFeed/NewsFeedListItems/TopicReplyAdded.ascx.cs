/*
 * News feed item for a forum reply story, shown only when the story carries both a reply and a
 * topic. The action line links the actor and the reply's topic. When the story belongs to a club,
 * it also adds a link to the club in possessive form. The content is the reply body as HTML, with
 * links opening in a new window.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Forum;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    public partial class TopicReplyAdded : NewsFeedListItemBase
    {
        public override void DataBind()
        {
            if (!IsValidStory<Reply>() || !IsValidStory<EPiServer.Community.Forum.Topic>())
            {
                Visible = false;
                return;
            }
            Visible = true;

            /// Set text
            this.literalAction.Text = this.GetActionText();
            this.literalContent.Text = this.GetContentText();
        }

        public string GetActionText()
        {
            // Actor part
            string actor = this.BuildLink(this.ActorUser, this.ActorUser.GetDisplayName(true), false);

            // Topic link part
            string topicLink = this.BuildLink(this.Reply.Topic, this.Reply.Topic.Header.ToFormatted(false), true);

            // Combine
            string actionText;

            // With no club, the two-argument ReplyAdded template is used. Club stories use
            // ReplyAddedInClub with actor, topic and club link in that order.
            if (Club == null)
                actionText = string.Format(Translations.ReplyAdded, actor, topicLink);
            else
            {
                string clubLink = this.BuildLink(Club, Club.Header.ToFormatted(false).GetPossessiveCase(), false);
                actionText = string.Format(Translations.ReplyAddedInClub, actor, topicLink, clubLink);
            }

            return actionText;
        }

        public string GetContentText()
        {
            bool openLinksInNewWindow = true;
            return this.Reply.Body.ToFormattedHtml(openLinksInNewWindow);
        }

        private Reply Reply
        {
            get
            {
                // The reply is looked up again from the story's attachments on every access, and
                // the first reply attachment is used.
                return NewsFeedManager.Instance.GetAttachmentOfType<Reply>(Story).FirstOrDefault();
            }
        }
    }
}
