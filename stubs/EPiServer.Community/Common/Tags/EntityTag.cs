// Stand-in for the host platform: a tag put on an entity by someone.
namespace EPiServer.Common.Tags
{
    public class EntityTag
    {
        /// <summary>The tagged entity is the one whose EntityTags hold the tag; entity may be null.</summary>
        public EntityTag(Tag tag, EntityReference entity, IAuthor tagger)
        {
            Tag = tag;
            Tagger = tagger;
        }

        public Tag Tag { get; private set; }

        internal IAuthor Tagger { get; private set; }
    }
}
