/*
 * User control that renders one calendar event, which must be assigned to the Event property
 * before DataBind is called. DataBind fills the header, creation time, creator link and body. It
 * shows an edit link only when the current user may edit the event, and passes a dictionary of
 * dates, place and organizer to the attributeList control. The edit link points to the owning
 * club's calendar edit page, or, for events with no club, to the site's generic event edit page
 * with the event added to the URL.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using EPiServer.Common;

using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    public partial class SingleEvent : RelatePlusUserControlBase<SingelEventGlobalization>
    {
        public override void DataBind()
        {
            // Event must be set beforehand, since every following line dereferences it.
            Event evt = this.Event;

            /// Set headers
            literalHeader.Text = evt.Header.ToFormatted(false);
            literalDateAgo.Text = evt.Created.ToFormatted();

            /// Set creator
            var creator = ((UserAuthor)evt.Author).User;

            // The creator comes from casting the author to UserAuthor, so an event by any other
            // author type throws here.
            hyperLinkEventCreator.Text = creator.GetDisplayName(true).ToFormatted(false);
            hyperLinkEventCreator.NavigateUrl = creator.GetUrl();
            
            /// Set body text
            literalBody.Text = evt.Body.ToFormattedHtml(false);

            /// Check for edit rights
            if (SecurityManager.Instance.CanEditEvent(this.CurrentUser, evt))
            {
                placeHolderEdit.Visible = true;
                hyperLinkEdit.Text = Translations.EditEvent;
                hyperLinkEdit.NavigateUrl = this.GetEditUrl(evt);
            }

            literalBy.Text = Translations.By;

            attributeList.AttributeItems = GetEventAttributes(evt);
            attributeList.DataBind();
        }

        private string GetEditUrl(Event evt)
        {
            string url;

            // Club-owned events use the club calendar's edit URL. Events without a club owner fall
            // back to the global edit page, with the event appended through SelectedEntities.
            var club = ClubContextManager.Instance.GetClubOwner(evt);
            if (club != null)
                url = ClubUrlUtility.GetClubCalendarEventEditUrl(evt, club);
            else
            {
                url = Settings.EventEditEvent.GetUrl(false, false);
                url = SelectedEntities.AddEntityToUrl(evt, url);
            }

            return url;
        }

        private Dictionary<string, string> GetEventAttributes(Event evt)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();

            DateFormat dateFormat = DateFormat.LongDateLongTime;
            // A start at exactly midnight is treated as date-only, and both dates then use
            // LongDateLongDate. A start at 09:30 keeps LongDateLongTime. The end date always
            // reuses the start's format, whatever its own time is.
            if (evt.StartDate.Hour == 0 && evt.StartDate.Minute == 0)
                dateFormat = DateFormat.LongDateLongDate;

            attributes.Add(@"Starts", evt.StartDate.ToFormatted(dateFormat));

            // Ends is added only when the end differs from the start, so an event with equal start
            // and end shows a single date.
            if (evt.EndDate != evt.StartDate)
                attributes.Add(@"Ends", evt.EndDate.ToFormatted(dateFormat));

            attributes.Add(@"Location", evt.Place.ToFormatted(false));
            attributes.Add(@"Organizer", evt.ArrangerName.ToFormatted(false));            
            return attributes;
        }

        public Event Event { get; set; }
    }
}
