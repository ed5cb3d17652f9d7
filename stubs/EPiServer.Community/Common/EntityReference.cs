// Stand-in for the host platform: a reference to an entity by type and ID.
using System;
using EPiServer.Common.Data;

namespace EPiServer.Common
{
    public class EntityReference
    {
        public static readonly EntityReference Empty = new EntityReference(null, 0);

        private readonly IEntity _entity;

        public EntityReference(Type type, int id)
        {
            Type = type;
            ID = id;
        }

        internal EntityReference(IEntity entity)
            : this(entity.GetType(), entity.ID)
        {
            _entity = entity;
        }

        public Type Type { get; private set; }

        public int ID { get; private set; }

        /// <summary>The entity as its provider holds it now; null when it is gone.</summary>
        public IEntity GetEntity()
        {
            if (Type == null)
            {
                return null;
            }
            IEntityProvider provider = EntityProviderHandler.Instance.GetEntityProvider(Type);
            if (provider == null)
            {
                return _entity;
            }
            return provider.GetEntityInstance(Type, ID) as IEntity;
        }

        public override bool Equals(object obj)
        {
            EntityReference other = obj as EntityReference;
            return other != null && other.Type == Type && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return (Type == null ? 0 : Type.GetHashCode()) ^ ID;
        }

        public static bool operator ==(EntityReference left, EntityReference right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(EntityReference left, EntityReference right)
        {
            return !(left == right);
        }

        public static implicit operator EntityReference(FrameworkEntityBase entity)
        {
            return entity == null ? null : new EntityReference(entity);
        }
    }
}
