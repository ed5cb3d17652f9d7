// Stand-in for the host platform: a search query part matching index items of an entity type.
using System;
using EPiServer.Common.Data;
using EPiServer.Search;
using EPiServer.Search.Queries;

namespace EPiServer.Community.Search.Queries
{
    /// <summary>Matches items of the type or of a type deriving from it (IUser matches users).</summary>
    public class EntityTypeQuery : IQueryExpression
    {
        private readonly Type _type;

        public EntityTypeQuery(Type type)
        {
            _type = type;
        }

        public bool IsMatch(IndexRequestItem item)
        {
            if (item.ItemType == null)
            {
                return false;
            }
            if (item.ItemType == EntityProviderHandler.Instance.GetTypeName(_type))
            {
                return true;
            }
            Type itemType = Type.GetType(item.ItemType, false);
            return itemType != null && _type.IsAssignableFrom(itemType);
        }
    }
}
