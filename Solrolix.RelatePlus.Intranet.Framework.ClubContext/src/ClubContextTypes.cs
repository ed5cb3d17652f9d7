/*
 * Declares the page contracts that club contexts work through and the features a club can offer.
 * IPageData carries the identity members shared by every page. IClubRoot supplies a
 * configuration's names, root category and its single club page. IClubPage holds the feature list
 * pages and the display and edit page links. The documents and editorial tree page interfaces tie
 * a page back to its club.
 */
using System;
using EPiServer.Core;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Framework.ClubContext
{
    public interface IPageData
    {
        String PageName { get; }
        /// <summary>
        /// ClubContextManager stores this Guid as a string attribute on the club and resolves it
        /// back to a page through the permanent link map.
        /// </summary>
        Guid PageGuid { get; }
        PageReference PageLink { get; }
        PageReference ParentLink { get; }
    }

    public interface IClubRoot : IPageData
    {
        PageReference OneClubPage { get;}
        EPiServer.Common.Categories.ICategory RootCategory { get; }
        Boolean ClosedClubs { get; }
        String ClubTypeName { get; }  //"Club", plural "Clubs"
        String ClubTypePluralName { get; }  //"Clubs"
    }

    public interface IClubPage : IPageData
    {
        /// <summary>
        /// Only the six list pages here set ClubContext capabilities; the other links are only
        /// passed through.
        /// </summary>
        PageReference EditorialListPage { get; set; }
        PageReference DocumentsListPage { get; set; }
        PageReference EventsListPage { get; set; }
        PageReference ImagesListPage { get; set; }
        PageReference ForumTopicListPage { get; set; }
        PageReference ForumTopicDisplayPage { get; set; }
        PageReference ForumTopicEditPage { get; set; }
        PageReference ClubImageDisplayPage { get; set; }
        PageReference ClubImageEditPage { get; set; }
        PageReference ClubEventDisplayPage { get; set; }
        PageReference ClubEventEditPage { get; set; }
        PageReference ClubEditDisplayPage { get; set; }
        PageReference NoticeboardFormPage { get; set; }
        PageReference NoticeboardEntryPage { get; set; }
        PageReference NoticeboardListPage { get; set; }
    }

    public interface IClubTreeDocumentsPage : IPageData
    {
        EPiServer.Community.Club.Club AssociatedClub { get; set; }
    }

    public interface IClubTreeEditorialRootPage : IPageData
    {
        EPiServer.Community.Club.Club AssociatedClub { get; set; }
    }

    /// <summary>
    /// Each value matches one list page on IClubPage, and ClubContext adds a value when that page
    /// is set.
    /// </summary>
    public enum ClubCapability
    {
        NoticeBoard,
        Images,
        Events,
        Forum,
        Documents,
        Editorial
    }
}
