using EPiServer.Common.Security;
using System.Collections;
using System.Collections.Generic;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// Interface for defining a filtering manager that is able to construct filters and query filtered items.
    /// </summary>
    public interface IFilteringManager
    {
        /// <summary>
        /// Gets the filters that are available for the specified user
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        IEnumerable<IFilter> GetFilters(IUser user);

        /// <summary>
        /// Gets the filtered items based on the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="user">The user.</param>
        /// <param name="page">The page.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="totalItems">The total items.</param>
        /// <returns></returns>
        ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems);
    }
}
