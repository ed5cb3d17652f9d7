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
        /// Throws if no event is selected, because the null result of SelectedEvent is not checked.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            return SelectedEvent.Header;
        }

        public override string GetDynamicBreadcrumbUrl()
        {
            return SelectedEvent.GetUrl();
        }

        public Event SelectedEvent
        {
            get
            {
                return (new SelectedEntitiesHelper()).GetSelectedEvent();
            }
        } 
    }
}
