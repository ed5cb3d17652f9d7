/*
 * Supplies the breadcrumb name and link for a club page that shows one calendar event, taken from
 * the event selected for the current request. When no event is selected, both fall back to the
 * club page's own breadcrumb.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Calendar;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Single Event", Filename = "/Templates/Pages/Protected/Clubs/ClubSingleEvent.aspx")]
    public class ClubSingleEventPageType : ClubPageBase
    {
        /// <summary>
        /// With no event selected, the club page's own breadcrumb is used.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            if (SelectedEvent == null)
            {
                return base.GetDynamicBreadcrumbName();
            }

            return SelectedEvent.Header;
        }

        public override string GetDynamicBreadcrumbUrl()
        {
            if (SelectedEvent == null)
            {
                return base.GetDynamicBreadcrumbUrl();
            }

            return SelectedEvent.GetUrl();
        }

        public Event SelectedEvent
        {
            get
            {
                // Not cached: each read builds a new helper and looks the event up again, so the
                // null check and the later read in each breadcrumb method are separate lookups.
                return (new SelectedEntitiesHelper()).GetSelectedEvent();
            }
        } 
    }
}
