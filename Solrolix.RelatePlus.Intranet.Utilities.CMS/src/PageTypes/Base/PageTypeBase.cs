/*
 * Common abstract base for the site's typed page types, adding nothing to TypedPageData.
 */
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base
{
    public abstract class PageTypeBase : TypedPageData
    {
    }
}
