/*
 * Renders a news-feed story about a newly added forum topic. DataBind hides the control unless the
 * story validates as a topic story, and otherwise fills an action sentence and a content block.
 * The action sentence links the actor and the topic, and also the club when the story has one,
 * using a different translation for each case. The content is the topic body as formatted HTML,
 * followed by the poll header and its choices when the topic carries a poll. The topic is looked
 * up from the story's attachments on every read of Topic.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    /// <summary>
    /// Interaction logic for TopicAdded.
    /// </summary>
    public partial class TopicAdded : NewsFeedListItemBase
    {
        /// <summary>
        /// The literal action.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal literalAction;

        /// <summary>
        /// The literal content.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal literalContent;

        /// <summary>
        /// The data bind.
        /// </summary>
        public override void DataBind()
        {
            if (this.IsValidStory<EPiServer.Community.Forum.Topic>() == false)
            {
                this.Visible = false;
                return;
            }

            // Set back to true so a control hidden by an earlier DataBind shows again once its
            // story is valid.
            this.Visible = true;

            this.literalAction.Text = this.GetActionText();
            this.literalContent.Text = this.GetContentText();
        }

        /// <summary>
        /// The get action text.
        /// </summary>
        /// <returns>
        /// </returns>
        public string GetActionText()
        {
            // Public, so it repeats the validity check itself and returns null for a story that is
            // not a topic story.
            if (this.IsValidStory<EPiServer.Community.Forum.Topic>() == false)
            {
                return null;
            }

            EPiServer.Community.Forum.Topic topic = this.Topic;

            string topicLink = this.BuildLink(topic, topic.Header, true);

            string actorLink = this.BuildLink(this.ActorUser, this.ActorUser.GetDisplayName(), false);

            string actionText;

            // A null Club selects the TopicAdded text with two arguments (actor, topic); otherwise
            // TopicAddedInClub takes the club link, built from the club header in possessive case,
            // as a third argument.
            if (this.Club == null)
            {
                actionText = string.Format(this.Translations.TopicAdded, actorLink, topicLink);
            }
            else
            {
                string clubLink = this.BuildLink(this.Club, this.Club.Header.ToFormatted().GetPossessiveCase(), false);
                actionText = string.Format(this.Translations.TopicAddedInClub, actorLink, topicLink, clubLink);
            }

            return actionText;
        }

        /// <summary>
        /// The get content text.
        /// </summary>
        /// <returns>
        /// The System.String.
        /// </returns>
        public string GetContentText()
        {
            // GetContentText does not check the story itself, so DataBind calls it only after the
            // validity check; each Topic read repeats the attachment lookup.
            string contentText = this.Topic.Body.ToFormattedHtml();

            if (this.Topic.Poll != null)
            {
                contentText = contentText + "<br /><em>" + this.Topic.Poll.Header.ToFormatted() + "</em><br />";
                contentText = contentText + "<ul>";
                // Each poll choice becomes an li element holding its formatted text in em,
                // appended by string concatenation.
                foreach (EPiServer.Community.Poll.Choice pollChoice in this.Topic.Poll.Choices)
                {
                    contentText = contentText + "<li><em>" + pollChoice.Text.ToFormatted() + "</em></li>";
                }

                contentText = contentText + "</ul>";
            }

            return contentText;
        }

        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <value>
        /// The topic.
        /// </value>
        private EPiServer.Community.Forum.Topic Topic
        {
            get
            {
                // FirstOrDefault takes the first topic attachment of the story, or null when it
                // has none.
                return
                    global::Solrolix.RelatePlus.Intranet.NewsFeed.NewsFeedManager.Instance.GetAttachmentOfType<EPiServer.Community.Forum.Topic>(this.Story)
                    .FirstOrDefault();
            }
        }
    }
}
