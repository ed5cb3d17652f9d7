using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;
using EPiServer.Community.Club;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// Base class for filtering managers that need to query Episerver's API for content, this filter manager
    /// will use result caching to ensure that query performance is as fast as possible. Instead of querying the
    /// API each time the caching API is queried and the original API is only queried if the cache has expired.
    /// </summary>
    /// <typeparam name="TQuery">The type of the query.</typeparam>
    public abstract class QueryableEntityFilteringManagerBase<TQuery> : FilteringManagerBase where TQuery : FrameworkEntityQueryBase, new()
    {
        /// <summary>
        /// Returns the the item query used to query list new items.
        /// </summary>
        /// <param name="filter">The filter to initalize the query with select parameters.</param>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public abstract TQuery GetQuery(IFilter filter, IUser user);

        /// <summary>
        /// Gets the default cache time.
        /// </summary>
        protected TimeSpan? DefaultCacheTime { get { return TimeSpan.FromMinutes(5); } }
        
        /// <summary>
        /// Adds a category criteria to the specified query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        protected virtual TQuery AddCategoryCriteria(TQuery query, ICategory category)
        {
            // The category must already be committed because its ID becomes the query criterion.
            EntityValidator.ValidateIsCommittedEntity(category, "category");
            // Any earlier category criteria on the query are replaced, so only one category can be
            // applied this way.
            query.Categories = new CategoryCollectionCriterion();
            query.Categories.Containing = new CategoryCriterion();
            query.Categories.Containing.ID = new IntegerCriterion { Value = category.ID };
            return query;
        }

        /// <summary>
        /// Removes the query result caching for the specified filtering parameters.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="categories">The categories.</param>
        /// <param name="club">The club.</param>
        public virtual void RemoveFilterQueriesResultCache(IUser user, IEnumerable<ICategory> categories = null, Club club = null)
        {
            //remove filter result caches

            //remove cache for base query
            QueryHandler.Instance.RemoveQueryResultCache(GetQuery(null, user));

            //remove cache for category queries
            if (categories != null && categories.Any())
            {
                // Each category is wrapped in a CategoryFilter, so a null element throws.
                foreach (var category in categories)
                {
                    QueryHandler.Instance.RemoveQueryResultCache(GetQuery(new CategoryFilter(category), user));
                }
            }

            //remove cache for club query
            if (club != null)
            {
                // Only one club's query is cleared per call, and the cache for the user's base
                // query is always cleared as well.
                QueryHandler.Instance.RemoveQueryResultCache(GetQuery(new ClubFilter(club), user));
            }
        }
    }
}
