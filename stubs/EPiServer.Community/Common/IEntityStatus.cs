// Stand-in for the host platform: an entity with a status.
namespace EPiServer.Common
{
    public interface IEntityStatus
    {
        EntityStatus Status { get; set; }
    }
}
