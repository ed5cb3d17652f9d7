/*
 * Registers the club noticeboard entry page type and its template, with breadcrumbs inherited from
 * ClubPageBase.
 */
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Calendar;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Noticeboard entry", Filename = "/Templates/Pages/Protected/Clubs/ClubNoticeboardEntry.aspx")]
    public class ClubNoticeboardEntryPageType : ClubPageBase
    {
    }

}
