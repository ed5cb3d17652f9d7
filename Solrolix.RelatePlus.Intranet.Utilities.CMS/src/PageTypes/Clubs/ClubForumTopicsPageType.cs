/*
 * Registers the club forum topic list page type, mapped to ClubForumTopics.aspx, with nothing
 * beyond what ClubPageBase provides.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageTypeAttribute(
      Name = "Club - Forum Topic list",
      Filename = "/Templates/Pages/Protected/Clubs/ClubForumTopics.aspx")]
    public class ClubForumTopicsPageType : ClubPageBase { 
    }
}
