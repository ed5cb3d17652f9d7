/*
 * Start page type, identified by a fixed GUID, that extends the empty page type with a required
 * link to a settings page on the page links tab.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs;
using EPiServer.Core;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Start
{
    [PageType("FE30F4CB-F617-45E5-A451-7CB01CB304DB", Name = "Start", Filename = "/Templates/Pages/Protected/Start/Start.aspx")]
    // ReSharper disable once InconsistentNaming
    public class StartPageType : EmptyPageType
    {
        #region Page links

        /// <summary>
        /// The link is shared across language versions rather than set per language.
        /// </summary>
        [PageTypeProperty(EditCaption = "Settings", Tab = typeof(PageLinksTab), Required = true, UniqueValuePerLanguage = false)]
        public virtual PageReference SettingsPage { get; set; }
        #endregion
    }
}
