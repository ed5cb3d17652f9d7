/*
 * Fills an event search result during DataBind: a title linking to the event, the start date, and
 * Place and Organizer attributes. An Item that is not an Event returns early, and nothing is
 * bound.
 */
using System.Collections.Generic;
using EPiServer.Community.Calendar;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    /// <summary>
    /// Control for displaying an event search result.
    /// </summary>
    public partial class EventSearchResultItem : SearchResultItemBase
    {
        public override void DataBind()
        {
            var evt = Item as Event;
            if(evt == null)
            {
                return;
            }

            hyperLinkTitle.Text = evt.Header.ToFormatted(false);
            hyperLinkTitle.NavigateUrl = evt.GetUrl();

            // Each child control gets its value in code and is then bound on its own, before the
            // base bind.
            dateDisplay.Date = evt.StartDate;
            dateDisplay.DataBind();

            searchItemMetaAttributes.Attributes = GetEventAttribute(evt);
            searchItemMetaAttributes.DataBind();

            base.DataBind();
        }

        /// <summary>
        /// Builds a new dictionary on each call, with fixed labels as keys and the event's place
        /// and organizer name, formatted with ToFormatted(false), as values.
        /// </summary>
        private Dictionary<string, string> GetEventAttribute(Event evt)
        {
            return new Dictionary<string, string>
                       {
                           {"Place", evt.Place.ToFormatted(false)},
                           {"Organizer", evt.ArrangerName.ToFormatted(false)}
                       };
        }
    }
}
