// Stand-in for the host platform: entity status, also used as a status filter.
using System;

namespace EPiServer.Common
{
    /// <summary>
    /// Active, Approved, Published and Activated are one status (the live one). As a filter,
    /// Normal matches every status but Removed.
    /// </summary>
    [Flags]
    public enum EntityStatus
    {
        Approved = 1,
        Active = Approved,
        Published = Approved,
        Activated = Approved,
        AwaitingActivation = 2,
        Normal = Approved | AwaitingActivation,
        Removed = 4
    }

    internal static class EntityStatusFilter
    {
        public static bool Matches(this EntityStatus status, EntityStatus filter)
        {
            return (status & filter) != 0;
        }
    }
}
