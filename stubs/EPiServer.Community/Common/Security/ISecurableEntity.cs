// Stand-in for the host platform: an entity that access rights can be set on.
namespace EPiServer.Common.Security
{
    public interface ISecurableEntity : IEntity
    {
    }
}
