// Stand-in for the host platform: tag look-ups over the tags the stored entities carry.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common.Data;
using EPiServer.Common.Queries;

namespace EPiServer.Common.Tags
{
    public class TagHandler
    {
        private static readonly TagHandler _instance = new TagHandler();

        public static TagHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The most used tags (at most maxCount) on the stored entities of the type with the status,
        /// whose names match name; tagger and entity, when given, narrow to their tags.
        /// </summary>
        public IEnumerable<Tag> GetMostPopularTags(Type type, IAuthor tagger, EntityReference entity, string name, WildCardType wildCardType, int maxCount, EntityStatus status)
        {
            string pattern = name ?? string.Empty;
            return EntityProviderHandler.Instance.GetEntities(type)
                .OfType<ITaggableEntity>()
                .Where(e => !(e is IEntityStatus) || ((IEntityStatus)e).Status.Matches(status))
                .Where(e => entity == null || entity == new EntityReference(e.GetType(), e.ID))
                .SelectMany(e => e.EntityTags.Cast<EntityTag>())
                .Where(t => t.Tag != null && t.Tag.Name != null && (tagger == null || t.Tagger.IsSameAuthor(tagger)))
                .Where(t => wildCardType == WildCardType.EndWith
                    ? t.Tag.Name.StartsWith(pattern, StringComparison.OrdinalIgnoreCase)
                    : string.Equals(t.Tag.Name, pattern, StringComparison.OrdinalIgnoreCase))
                .GroupBy(t => t.Tag.Name, StringComparer.OrdinalIgnoreCase)
                .OrderByDescending(g => g.Count())
                .ThenBy(g => g.Key, StringComparer.OrdinalIgnoreCase)
                .Take(Math.Max(maxCount, 0))
                .Select(g => g.First().Tag)
                .ToList();
        }
    }
}
