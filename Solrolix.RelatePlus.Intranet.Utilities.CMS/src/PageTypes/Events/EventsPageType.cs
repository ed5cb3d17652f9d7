/*
 * Registers the event list page type, mapped to Events.aspx. It adds nothing beyond PageTypeBase.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Calendar;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events {
    [PageTypeAttribute(
        Name = "Event - Events list",
        Filename = "/Templates/Pages/Protected/Events/Events.aspx")]
    public class EventsPageType : PageTypeBase {
    }

}
