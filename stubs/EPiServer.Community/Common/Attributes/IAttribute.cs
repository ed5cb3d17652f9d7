// Stand-in for the host platform: an attribute definition (a typed value slot on an entity type).
namespace EPiServer.Common.Attributes
{
    public interface IAttribute
    {
    }
}
