/*
 * Registers the news feed settings page type, mapped to NewsFeedSettings.aspx. It is available in
 * edit mode and hidden from menus by default, and its empty AvailablePageTypes array permits no
 * child page types.
 */
using System;
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start {
    [PageTypeAttribute(
        Name = "News feed settings",
        Filename = "~/Templates/Pages/Protected/Start/NewsFeedSettings.aspx",
        AvailableInEditMode = true,
        AvailablePageTypes = new Type[]{},
        DefaultSortIndex = 0,
        DefaultVisibleInMenu = false)]
    public class NewsFeedSettingsPageType : PageTypeBase {
    }
}
