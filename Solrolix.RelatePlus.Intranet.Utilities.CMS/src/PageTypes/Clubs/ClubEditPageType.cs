/*
 * Registers the club edit page type and its template. All behaviour, including breadcrumbs, comes
 * from ClubPageBase.
 */
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Club;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Club edut", Filename = "/Templates/Pages/Protected/Clubs/ClubEdit.aspx")]
    public class ClubEditPageType : ClubPageBase
    {
    }
}
