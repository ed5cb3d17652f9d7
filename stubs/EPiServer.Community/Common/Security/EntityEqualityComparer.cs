// Stand-in for the host platform: compares entities by type and ID.
using System.Collections.Generic;

namespace EPiServer.Common.Security
{
    public class EntityEqualityComparer : IEqualityComparer<IEntity>, IEqualityComparer<object>
    {
        public bool Equals(IEntity x, IEntity y)
        {
            return AreSame(x, y);
        }

        public int GetHashCode(IEntity obj)
        {
            return obj == null ? 0 : obj.GetType().GetHashCode() ^ obj.ID;
        }

        bool IEqualityComparer<object>.Equals(object x, object y)
        {
            IEntity entity = x as IEntity;
            return entity != null && y is IEntity ? Equals(entity, (IEntity)y) : object.Equals(x, y);
        }

        int IEqualityComparer<object>.GetHashCode(object obj)
        {
            IEntity entity = obj as IEntity;
            return entity != null ? GetHashCode(entity) : (obj == null ? 0 : obj.GetHashCode());
        }

        /// <summary>Same entity: same runtime type and ID, whatever the instance.</summary>
        internal static bool AreSame(IEntity x, IEntity y)
        {
            return ReferenceEquals(x, y) || (x != null && y != null && x.GetType() == y.GetType() && x.ID == y.ID);
        }
    }
}
