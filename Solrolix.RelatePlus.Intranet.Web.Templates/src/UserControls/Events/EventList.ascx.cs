/*
 * Renders a list of calendar events from the items supplied by the list base class. DataBind binds
 * those items to the list view. Its ItemCreated handler fills the empty-list message, and its
 * ItemDataBound handler fills each row with the event's title link, date, time span and place.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Events;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using EPiServer.Community.Calendar;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Events
{
    /// <summary>
    /// View class for EventList.ascx.cs
    /// </summary>
    public partial class EventList : ListControlBase<GeneralEventsGlobalization>
    {
        public override void DataBind()
        {
            listViewEvents.DataSource = Items;
            listViewEvents.DataBind();
        }

        protected void listViewEvents_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                // Only the empty template holds this literal, so the lookup is done only for the
                // empty item.
                Literal literalNoEventsMessage = ((Literal)e.Item.FindControl("literalNoEventsMessage"));
                literalNoEventsMessage.Text = Translations.EventListNoEvents;
            }
        }

        protected void listViewEvents_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            Event evt = ((ListViewDataItem)e.Item).DataItem as Event;
            // A data item that is not an Event hides this whole list control, not just the row.
            if (evt == null)
            {
                Visible = false;
                return;
            }

            Literal literalPlace = (Literal)e.Item.FindControl("literalPlace");
            Literal literalDate = (Literal)e.Item.FindControl("literalDate");
            Literal literalTime = (Literal)e.Item.FindControl("literalTime");
            HyperLink hyperLinkEvent = (HyperLink)e.Item.FindControl("hyperLinkEvent");
            DateDisplay dateDisplay = (DateDisplay)e.Item.FindControl("dateDisplay");

            hyperLinkEvent.Text = evt.Header.ToFormatted();
            hyperLinkEvent.NavigateUrl = evt.GetUrl();

            dateDisplay.Date = evt.StartDate;
            dateDisplay.DataBind();

            literalDate.Text = evt.StartDate.ToFormatted(DateFormat.DayAndMonth);
            literalTime.Text = string.Format(Translations.FromTimeToTime, evt.StartDate.ToFormatted(DateFormat.HoursAndMinutes), evt.EndDate.ToFormatted(DateFormat.HoursAndMinutes));
            // Place is optional; without one, the place literal is not set.
            if (!String.IsNullOrEmpty(evt.Place))
            {
                literalPlace.Text = string.Format(Translations.AtPlace, evt.Place.ToFormatted());
            }

            // Events whose start has passed, measured against the server's local time, get the
            // past CSS class on their row. For example, an event running from 09:00 to 11:00 is
            // marked past at 10:00.
            if (evt.StartDate < DateTime.Now)
            {
                HtmlControl trEventRow = (HtmlControl)e.Item.FindControl("trEventRow");
                trEventRow.Attributes["class"] = "past";
            }
        }
    }
}
