// Stand-in for the host platform: the registry of entity providers per entity type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EPiServer.Common.Data
{
    public class EntityProviderHandler
    {
        private static readonly EntityProviderHandler _instance = new EntityProviderHandler();
        private readonly List<KeyValuePair<Type, IEntityProvider>> _providers = new List<KeyValuePair<Type, IEntityProvider>>();
        private readonly object _lock = new object();

        public static EntityProviderHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>Registers (or replaces) the provider of the entities of a type.</summary>
        public void RegisterEntityProvider(Type type, IEntityProvider provider)
        {
            lock (_lock)
            {
                _providers.RemoveAll(p => p.Key == type);
                _providers.Add(new KeyValuePair<Type, IEntityProvider>(type, provider));
            }
        }

        /// <summary>
        /// The provider registered for the type, else for a type it derives from or one deriving
        /// from it (IUser finds User's); null when none.
        /// </summary>
        public IEntityProvider GetEntityProvider(Type type)
        {
            lock (_lock)
            {
                KeyValuePair<Type, IEntityProvider> match = _providers.FirstOrDefault(p => p.Key == type);
                if (match.Value == null)
                {
                    match = _providers.FirstOrDefault(p => p.Key.IsAssignableFrom(type) || type.IsAssignableFrom(p.Key));
                }
                return match.Value;
            }
        }

        /// <summary>EntityReference.Empty when no stored entity has the UniqueID.</summary>
        public EntityReference GetEntityReference(Guid uniqueId)
        {
            IEntity entity = GetEntities(typeof(IEntity)).FirstOrDefault(e => e.UniqueID == uniqueId);
            return entity == null ? EntityReference.Empty : new EntityReference(entity.GetType(), entity.ID);
        }

        /// <summary>"Namespace.Type, Assembly", which Type.GetType resolves.</summary>
        public string GetTypeName(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }

        internal IEnumerable<IEntity> GetEntities(Type type)
        {
            List<IEntityProvider> providers;
            lock (_lock)
            {
                providers = _providers.Select(p => p.Value).Distinct().ToList();
            }
            return providers.SelectMany(p => p.GetEntityInstances()).Where(type.IsInstanceOfType).ToList();
        }
    }
}
