/*
 * Defines the Categories edit tab, which needs read access. Its sort index of 50 places it before
 * the page links and site settings tabs at 998 and 999.
 */
using EPiServer.Security;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Tabs
{
    /// <summary>
    /// Page "Categories" tab
    /// </summary>
    public class CategoriesTab : Tab
    {
        #region Properties

        public override string Name
        {
            get { return "Categories"; }
        }

        public override AccessLevel RequiredAccess
        {
            get { return AccessLevel.Read; }
        }

        public override int SortIndex
        {
            get { return 50; }
        }

        #endregion
    }
}
