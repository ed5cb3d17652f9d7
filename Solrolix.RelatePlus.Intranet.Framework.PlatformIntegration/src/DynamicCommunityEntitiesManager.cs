using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;

namespace Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration
{
    /// <summary>
    /// Keeps the dynamic community entities in memory, one per UniqueID, and raises the platform's
    /// EntityAdded, EntityUpdated and EntityRemoved events for them, which the news feed and the
    /// search index listen to. It is registered as the entity provider of DynamicCommunityEntity,
    /// so entity references, look-ups by Guid and categorized-item queries find the entities of
    /// every subclass.
    /// </summary>
    public class DynamicCommunityEntitiesManager : FrameworkFactoryBase, IEntityProvider
    {
        private static readonly DynamicCommunityEntitiesManager _instance;
        /// <summary>
        /// Static, so a manager created with new sees the same entities as Instance.
        /// </summary>
        private static readonly Dictionary<Guid, DynamicCommunityEntity> _entities;
        private static readonly object _lock;
        private static int _lastID;

        static DynamicCommunityEntitiesManager()
        {
            _lock = new object();
            _entities = new Dictionary<Guid, DynamicCommunityEntity>();
            _instance = new DynamicCommunityEntitiesManager();
            EntityProviderHandler.Instance.RegisterEntityProvider(typeof(DynamicCommunityEntity), _instance);
        }

        public static DynamicCommunityEntitiesManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Stores the entity and returns it with its ID. An entity for a Guid that already has one,
        /// as when a file is uploaded again over itself, takes the place and the ID of the old one.
        /// </summary>
        public DynamicCommunityEntity AddDynamicCommunityEntity(DynamicCommunityEntity entity)
        {
            lock (_lock)
            {
                DynamicCommunityEntity existing;
                entity.SetID(_entities.TryGetValue(entity.UniqueID, out existing) ? existing.ID : ++_lastID);
                _entities[entity.UniqueID] = entity;
            }

            OnEntityAdded(entity);
            return entity;
        }

        /// <summary>
        /// Replaces the stored entity with the same UniqueID. Returns null, and stores nothing,
        /// when there is none.
        /// </summary>
        public DynamicCommunityEntity UpdateDynamicCommunityEntity(DynamicCommunityEntity entity)
        {
            lock (_lock)
            {
                DynamicCommunityEntity existing;
                if (!_entities.TryGetValue(entity.UniqueID, out existing))
                {
                    return null;
                }

                entity.SetID(existing.ID);
                _entities[entity.UniqueID] = entity;
            }

            OnEntityUpdated(entity);
            return entity;
        }

        /// <summary>
        /// Returns null when no entity has that Guid.
        /// </summary>
        public DynamicCommunityEntity GetDynamicCommunityEntity(Guid uniqueID)
        {
            lock (_lock)
            {
                DynamicCommunityEntity entity;
                return _entities.TryGetValue(uniqueID, out entity) ? entity : null;
            }
        }

        /// <summary>
        /// An unknown Guid is ignored.
        /// </summary>
        public void RemoveDynamicCommunityEntity(Guid uniqueID)
        {
            DynamicCommunityEntity entity;
            lock (_lock)
            {
                if (!_entities.TryGetValue(uniqueID, out entity))
                {
                    return;
                }

                _entities.Remove(uniqueID);
            }

            OnEntityRemoved(entity);
        }

        object IEntityProvider.GetEntityInstance(Type type, int id)
        {
            lock (_lock)
            {
                return _entities.Values.FirstOrDefault(entity => entity.ID == id && type.IsInstanceOfType(entity));
            }
        }

        IEnumerable<IEntity> IEntityProvider.GetEntityInstances()
        {
            lock (_lock)
            {
                return _entities.Values.Cast<IEntity>().ToList();
            }
        }
    }
}
