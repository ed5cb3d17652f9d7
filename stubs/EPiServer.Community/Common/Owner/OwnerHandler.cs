// Stand-in for the host platform: finds what an entity owns.
using System.Linq;
using EPiServer.Common.Data;

namespace EPiServer.Common.Owner
{
    public class OwnerHandler
    {
        private static readonly OwnerHandler _instance = new OwnerHandler();

        public static OwnerHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>The first stored entity owned by owner in the context; EntityReference.Empty when none.</summary>
        public EntityReference GetOwnedObject(EntityReference owner, string context)
        {
            IOwnable owned = EntityProviderHandler.Instance.GetEntities(typeof(IOwnable))
                .Cast<IOwnable>()
                .Where(e => e.OwnedBy != null && e.OwnedBy.Owner == owner && e.OwnedBy.Context == context)
                .OrderBy(e => e.ID)
                .FirstOrDefault();
            return owned == null ? EntityReference.Empty : new EntityReference(owned.GetType(), owned.ID);
        }
    }
}
