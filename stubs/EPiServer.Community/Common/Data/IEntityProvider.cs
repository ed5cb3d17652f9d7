// Stand-in for the host platform: what EntityProviderHandler resolves entities through.
using System;
using System.Collections.Generic;

namespace EPiServer.Common.Data
{
    public interface IEntityProvider
    {
        /// <summary>The stored entity of that type and ID, or null.</summary>
        object GetEntityInstance(Type type, int id);

        /// <summary>Every stored entity, for look-ups across types (by UniqueID, category, owner).</summary>
        IEnumerable<IEntity> GetEntityInstances();
    }
}
