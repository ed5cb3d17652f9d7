/*
 * Registers the event editing page type, mapped to EditEvent.aspx. It declares no properties of
 * its own.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Calendar;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Events {
    [PageTypeAttribute(
      Name = "Event - Edit Event",
      Filename = "/Templates/Pages/Protected/Events/EditEvent.aspx")]
    public class EditEventPageType : PageTypeBase {
    }
}
