// Stand-in for the host platform: an entity that carries tags.
namespace EPiServer.Common.Tags
{
    public interface ITaggableEntity : IEntity
    {
        EntityTagCollection EntityTags { get; }
    }
}
