// Stand-in for the host platform: argument guards.
using System;

namespace EPiServer.Common
{
    public static class EntityValidator
    {
        public static void ValidateIsNotNull(object value, string paramName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>Throws unless the entity has been stored (has an ID).</summary>
        public static void ValidateIsCommittedEntity(IEntity entity, string paramName)
        {
            ValidateIsNotNull(entity, paramName);
            if (entity.ID <= 0)
            {
                throw new ArgumentException("The entity has not been stored yet.", paramName);
            }
        }
    }
}
