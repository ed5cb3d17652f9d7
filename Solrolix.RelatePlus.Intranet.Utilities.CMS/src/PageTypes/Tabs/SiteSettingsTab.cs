/*
 * Defines the Site Settings edit tab, which needs edit access. Its sort index of 999 is the
 * highest among the shown tabs, so it comes last of them.
 */
using EPiServer.Security;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs
{
    /// <summary>
    /// Page "Site Settings" tab
    /// </summary>
    public class SiteSettingsTab : Tab
    {
        #region Properties

        public override string Name
        {
            get { return "Site Settings"; }
        }

        public override AccessLevel RequiredAccess
        {
            get { return AccessLevel.Edit; }
        }

        public override int SortIndex
        {
            get { return 999; }
        }

        #endregion
    }
}
