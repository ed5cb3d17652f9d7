using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Categories;

namespace Solrolix.RelatePlus.Intranet.Utilities.Community
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Entities are equal when they are of the same type and have the same ID, so a clone
        /// equals the entity it was made from. A null other is never equal.
        /// </summary>
        public static bool EntityEquals(this IEntity entity, IEntity other)
        {
            if (entity == null || other == null)
            {
                return ReferenceEquals(entity, other);
            }

            return entity.GetType() == other.GetType() && entity.ID == other.ID;
        }

        /// <summary>
        /// Removes the categories in toRemove and adds those in toAdd, keeping every other
        /// category, so one area of an entity's categories can be swapped without touching the
        /// others. Categories are matched by ID and none is added twice; null counts as empty.
        /// </summary>
        public static void Replace(this CategoryCollection categories, IEnumerable<ICategory> toRemove, IEnumerable<ICategory> toAdd)
        {
            var removedIds = new HashSet<int>((toRemove ?? Enumerable.Empty<ICategory>()).Select(c => c.ID));
            var kept = categories.Where(c => !removedIds.Contains(c.ID)).ToList();
            var keptIds = new HashSet<int>(kept.Select(c => c.ID));

            categories.Clear();
            foreach (var category in kept)
            {
                categories.Add(category);
            }

            foreach (var category in toAdd ?? Enumerable.Empty<ICategory>())
            {
                if (keptIds.Add(category.ID))
                {
                    categories.Add(category);
                }
            }
        }
    }
}
