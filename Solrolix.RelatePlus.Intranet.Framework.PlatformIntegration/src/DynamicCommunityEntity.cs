using System;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Data;

namespace Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration
{
    /// <summary>
    /// Base of the project's community entities that stand for something kept outside the
    /// community, such as a CMS page or a file, so that it can be categorized, commented on and
    /// put in the news feed and the search index. UniqueID is the Guid of that page or file. The
    /// entities are kept by DynamicCommunityEntitiesManager, which also gives them their ID.
    /// </summary>
    public class DynamicCommunityEntity : FrameworkEntityBase, ICategorizableEntity
    {
        /// <summary>
        /// An entity made without an identity gets a Guid of its own.
        /// </summary>
        public DynamicCommunityEntity()
        {
            UniqueID = Guid.NewGuid();
        }

        public DynamicCommunityEntity(Identity id)
            : this()
        {
            UniqueID = id.ExternalId;
        }

        /// <summary>
        /// Subclasses give their own type name and the ID, so cache entries stay apart per entity.
        /// </summary>
        public virtual string[] CacheKey
        {
            get { return new[] { GetType().Name, ID.ToString() }; }
        }

        internal void SetID(int id)
        {
            ID = id;
        }
    }
}
