/*
 * Club documents page type that implements IClubTreeDocumentsPage by mapping the IPageData members
 * explicitly onto the base page's name, GUID, link and parent link.
 */
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using EPiServer.Core;
using PageTypeBuilder;
using System;
namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Specific Club - Documents", Filename = "/Templates/Pages/Protected/Clubs/ClubPageTreeContentPage.aspx")]
    public class ClubPageTreeDocumentsPageType : ClubPageTreeContentPageTypeBase, IClubTreeDocumentsPage
    {
        #region IPageData

        /// <summary>
        /// Each explicit member forwards to the base member, so the interface sees the same values
        /// as the page itself.
        /// </summary>
        string IPageData.PageName
        {
            get { return base.PageName; }
        }

        Guid IPageData.PageGuid
        {
            get { return base.PageGuid; }
        }

        PageReference IPageData.PageLink
        {
            get { return base.PageLink; }
        }

        PageReference IPageData.ParentLink
        {
            get { return base.ParentLink; }
        }

        #endregion
    }
}
