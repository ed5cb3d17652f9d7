// Stand-in for the host platform: an entity that another entity owns.
namespace EPiServer.Common.Owner
{
    public interface IOwnable : IEntity
    {
        /// <summary>May be null when the entity has no owner.</summary>
        OwnerInfo OwnedBy { get; }
    }
}
