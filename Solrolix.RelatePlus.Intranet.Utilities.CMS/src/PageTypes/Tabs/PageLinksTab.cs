/*
 * Defines the Page Links edit tab, which needs edit access. Its sort index of 998 places it just
 * before the site settings tab at 999.
 */
using EPiServer.Security;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs
{
    /// <summary>
    /// Page "Page Links" tab
    /// </summary>
    public class PageLinksTab : Tab
    {
        #region Properties

        public override string Name
        {
            get { return "Page Links"; }
        }

        public override AccessLevel RequiredAccess
        {
            get { return AccessLevel.Edit; }
        }

        public override int SortIndex
        {
            get { return 998; }
        }

        #endregion
    }
}
