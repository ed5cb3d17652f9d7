// Stand-in for the host platform: the tags of an entity.
using System.Collections.Generic;

namespace EPiServer.Common.Tags
{
    public class EntityTagCollection : List<EntityTag>
    {
        public EntityTagCollection()
        {
        }

        public EntityTagCollection(IEnumerable<EntityTag> tags)
            : base(tags)
        {
        }
    }
}
