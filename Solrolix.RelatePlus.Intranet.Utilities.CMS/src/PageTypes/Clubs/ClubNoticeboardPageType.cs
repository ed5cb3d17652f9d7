/*
 * Registers the club noticeboard page type, mapped to ClubNoticeboard.aspx, with nothing beyond
 * what ClubPageBase provides.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageTypeAttribute(
       Name = "Club - Noticeboard",
       Filename = "/Templates/Pages/Protected/Clubs/ClubNoticeboard.aspx")]
    public class ClubNoticeboardPageType : ClubPageBase {
    }
}
