using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base
{
    /// <summary>
    /// Interface to denote a PageType that can return a dynamic link value to 
    /// use as part of the breadcrumb builder
    /// </summary>
    public interface IDynamicBreadcrumbPage
    {
        /// <summary>
        /// Gets the dynamic breadcrumb name of the page
        /// </summary>
        string GetDynamicBreadcrumbName();

        /// <summary>
        /// Gets the dynamic breadcrumb URL for the page
        /// </summary>
        string GetDynamicBreadcrumbUrl();
    }
}
