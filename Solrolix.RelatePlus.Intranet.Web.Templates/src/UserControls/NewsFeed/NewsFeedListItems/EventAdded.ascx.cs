/*
 * Shows a news feed story about an added event as a single action line. The control hides itself
 * when the story does not carry a valid event. The line has the event link and its short weekday
 * start date, plus a club link when the story belongs to a club.
 */
using System.Linq;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using EPiServer.Core;
using EPiServer.Community.Calendar;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems
{
    /// <summary>
    /// Codebehind for the EventAdded control.
    /// </summary>
    public partial class EventAdded : NewsFeedListItemBase
    {
        /// <summary>
        /// Binds data to child controls.
        /// </summary>
        public override void DataBind()
        {
            if (!IsValidStory<Event>())
            {
                this.Visible = false;
                return;
            }

            this.Visible = true;

            // GetActionText repeats the validity check, so it can also be called on its own,
            // returning null for an invalid story.
            this.literalAction.Text = GetActionText(); 
        }

        public string GetActionText()
        {
            if (!IsValidStory<Event>())
            {
                return null;
            }

            // Only the first event attached to the story is shown.
            var eventObject = NewsFeedManager.Instance.GetAttachmentOfType<Event>(Story).FirstOrDefault();
            var eventLink = BuildLink(eventObject, eventObject.Header.ToFormatted(), true);

            string actionText;
            // Outside a workspace the text shows the event's start date; inside one it names the
            // workspace after the date.
            if (Club == null)
            {
                actionText = string.Format(this.Translations.EventAdded, eventLink, eventObject.StartDate.ToFormatted(DateFormat.WeekdayShort));
            }
            else
            {
                // Same text as above with a third argument, a link to the club labelled with its
                // header.
                actionText = string.Format(this.Translations.EventAddedInClub, eventLink, eventObject.StartDate.ToFormatted(DateFormat.WeekdayShort), BuildLink(Club, Club.Header));
            }

            return actionText;
        }

        public string GetContentText()
        {
            // This story type has no content body, only the action line.
            return null;
        }
    }
}
