/*
 * Registers the editorial list page for one club, rendered by ClubPageTreeContentPage.aspx. It is
 * hidden from menus by default and accepts only standard, iframe and RSS reader pages as children.
 * It also implements IClubTreeEditorialRootPage.
 */
using System;
using PageTypeBuilder;
using EPiServer.SpecializedProperties;
using EPiServer.Core;
using PageTypeBuilder.UiHints;
using System.Web;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs {
    [PageTypeAttribute(Name = "Specific Club - Editorial list", Filename = "/Templates/Pages/Protected/Clubs/ClubPageTreeContentPage.aspx", DefaultVisibleInMenu = false, AvailablePageTypes = new Type[] { typeof(StandardPageType), typeof(IFramePageType), typeof(RssReaderPageType) })]
    public class ClubPageTreeEditorialRootPageType : ClubPageTreeContentPageTypeBase, IClubTreeEditorialRootPage { 
        // These explicit IPageData members are reached only through an interface reference. Each
        // returns the inherited base value, so interface callers see the same page data.
        string IPageData.PageName {
            get { return base.PageName; }
        }

        Guid IPageData.PageGuid {
            get { return base.PageGuid; }
        }

        EPiServer.Core.PageReference IPageData.PageLink {
            get { return base.PageLink; }
        }

        EPiServer.Core.PageReference IPageData.ParentLink {
            get { return base.ParentLink; }
        }
    }
}
