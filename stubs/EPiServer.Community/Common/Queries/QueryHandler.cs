// Stand-in for the host platform: runs query objects over the entities of the registered providers.
using System;
using System.Collections;
using System.Linq;
using EPiServer.Common.Data;

namespace EPiServer.Common.Queries
{
    /// <summary>Results are always computed afresh, so there is no result cache to remove.</summary>
    public class QueryHandler
    {
        private static readonly QueryHandler _instance = new QueryHandler();

        public static QueryHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>One page (1-based) of the TEntity entities matching the query, in a new TCollection (an IList).</summary>
        public TCollection GetQueryResult<TEntity, TCollection>(FrameworkEntityQueryBase query, TimeSpan? cacheTime, int page, int pageSize, out int totalItems)
            where TCollection : new()
        {
            IEnumerable entities = query.Apply(EntityProviderHandler.Instance.GetEntities(typeof(TEntity)));
            TCollection result = new TCollection();
            IList list = (IList)result;
            foreach (object entity in EntityStore.Page(entities.Cast<object>(), page, pageSize, out totalItems))
            {
                list.Add(entity);
            }
            return result;
        }

        public void RemoveQueryResultCache(FrameworkEntityQueryBase query)
        {
        }
    }
}
