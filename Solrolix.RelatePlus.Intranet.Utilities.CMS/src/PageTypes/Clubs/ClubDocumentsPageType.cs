/*
 * Registers the club document list page type, rendered by ClubDocuments.aspx, under which editors
 * may create only ClubPageTreeDocumentsPageType pages.
 */
using System;
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs {
    [PageTypeAttribute(Name = "Club - Document list", Filename = "/Templates/Pages/Protected/Clubs/ClubDocuments.aspx", AvailablePageTypes = new Type[] { typeof(ClubPageTreeDocumentsPageType) })]
    public class ClubDocumentsPageType : ClubPageBase { 
    }

   
}
