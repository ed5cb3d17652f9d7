/*
 * Registers the club event list page type, mapped to ClubEvents.aspx. It declares no members of
 * its own, so it relies on ClubPageBase.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Calendar;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs {
    [PageTypeAttribute(
      Name = "Club - Event list",
      Filename = "/Templates/Pages/Protected/Clubs/ClubEvents.aspx")]
    public class ClubEventsPageType : ClubPageBase { 
    }
}
