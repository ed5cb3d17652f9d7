// Stand-in for the host platform: the in-memory store the handlers keep their entities in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Common.Data
{
    /// <summary>
    /// Entities by ID. Registers itself as the entity provider of T. Add assigns the next ID (and a
    /// UniqueID when empty) and keeps the object itself; Update replaces it by ID.
    /// </summary>
    internal class EntityStore<T> : IEntityProvider where T : FrameworkEntityBase
    {
        private readonly Dictionary<int, T> _items = new Dictionary<int, T>();
        private readonly object _lock = new object();
        private int _lastId;

        public EntityStore()
        {
            EntityProviderHandler.Instance.RegisterEntityProvider(typeof(T), this);
        }

        public IEnumerable<T> All
        {
            get
            {
                lock (_lock)
                {
                    return _items.Values.ToList();
                }
            }
        }

        public T Add(T entity)
        {
            EntityValidator.ValidateIsNotNull(entity, "entity");
            lock (_lock)
            {
                entity.ID = ++_lastId;
                if (entity.UniqueID == Guid.Empty)
                {
                    entity.UniqueID = Guid.NewGuid();
                }
                _items[entity.ID] = entity;
            }
            return entity;
        }

        /// <summary>Null when absent.</summary>
        public T Get(int id)
        {
            lock (_lock)
            {
                T entity;
                return _items.TryGetValue(id, out entity) ? entity : null;
            }
        }

        public void Update(T entity)
        {
            EntityValidator.ValidateIsNotNull(entity, "entity");
            lock (_lock)
            {
                if (!_items.ContainsKey(entity.ID))
                {
                    throw new ArgumentException("No stored " + typeof(T).Name + " has ID " + entity.ID + ".", "entity");
                }
                _items[entity.ID] = entity;
            }
        }

        public void Remove(T entity)
        {
            lock (_lock)
            {
                _items.Remove(entity.ID);
            }
        }

        object IEntityProvider.GetEntityInstance(Type type, int id)
        {
            T entity = Get(id);
            return entity != null && type.IsInstanceOfType(entity) ? entity : null;
        }

        IEnumerable<IEntity> IEntityProvider.GetEntityInstances()
        {
            return All.Cast<IEntity>();
        }
    }

    internal static class EntityStore
    {
        /// <summary>One page (1-based) of the items; total is the count before paging.</summary>
        public static List<TItem> Page<TItem>(IEnumerable<TItem> items, int page, int pageSize, out int total)
        {
            List<TItem> all = items.ToList();
            total = all.Count;
            long skip = (long)(Math.Max(page, 1) - 1) * Math.Max(pageSize, 0);
            return skip >= total ? new List<TItem>() : all.Skip((int)skip).Take(Math.Max(pageSize, 0)).ToList();
        }
    }
}
