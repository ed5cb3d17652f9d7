// Stand-in for the host platform: a list of entities.
using System.Collections.Generic;

namespace EPiServer.Common
{
    public class EntityCollection : List<IEntity>
    {
        public EntityCollection(IEnumerable<IEntity> entities)
            : base(entities)
        {
        }
    }
}
