using EPiServer;
using EPiServer.Community.Club;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.PlugIn;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    /// <summary>
    /// Renders an individual club page
    /// </summary>
    [PageTypeBuilder.PageType(Name = "Club - One club", Filename = "/Templates/Pages/Protected/Clubs/SingleClub.aspx")]
    public class SingleClubPageType : ContentDisplayPage<Club>, IClubPage, Solrolix.RelatePlus.Intranet.Framework.ClubContext.IPageData
    {
        #region Properties
        /// <summary>
        /// Gets/sets the PageId of the club's editorial list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Editorial List Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference EditorialListPage { get; set; }

       /// <summary>
        /// Gets/sets the PageId of the club's documents list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Documents List Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference DocumentsListPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's event list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Events List Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference EventsListPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's noticeboard create page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Noticeboard Write/Edit", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference NoticeboardFormPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's noticeboard display page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Noticeboard Entry", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference NoticeboardEntryPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's noticeboard list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Noticeboard List", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference NoticeboardListPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's images list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Images List Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ImagesListPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the forum topic list page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Topic List Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ForumTopicListPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the forum topic display page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Topic Display Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ForumTopicDisplayPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the forum topic edit page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Topic Edit Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ForumTopicEditPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's image display page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Club Image Display Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ClubImageDisplayPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's image edit page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Club Image Edit Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ClubImageEditPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's event display page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Club Event Display Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ClubEventDisplayPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's event edit page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Club Event Edit Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ClubEventEditPage { get; set; }

        /// <summary>
        /// Gets/sets the PageId of the club's edit page.
        /// </summary>
        [PageTypeBuilder.PageTypeProperty(EditCaption = "Edit Club Page", Required = false, UniqueValuePerLanguage = false, Tab = typeof(PageLinksTab))]
        public virtual PageReference ClubEditDisplayPage { get; set; }
        #endregion

        #region Private properties
        
        /// <summary>
        /// These explicit implementations expose the base page values to the club context framework
        /// without adding public members.
        /// </summary>
        string Solrolix.RelatePlus.Intranet.Framework.ClubContext.IPageData.PageName { get { return base.PageName; } }

        System.Guid Solrolix.RelatePlus.Intranet.Framework.ClubContext.IPageData.PageGuid { get { return base.PageGuid; } }
        
        PageReference Solrolix.RelatePlus.Intranet.Framework.ClubContext.IPageData.PageLink { get { return base.PageLink; } }

        PageReference Solrolix.RelatePlus.Intranet.Framework.ClubContext.IPageData.ParentLink { get { return base.ParentLink; } }

        #endregion
    }
}
