// Stand-in for the host platform: where a name pattern has its wildcard.
namespace EPiServer.Common.Queries
{
    public enum WildCardType
    {
        /// <summary>No wildcard: the whole name must match.</summary>
        None,

        /// <summary>Wildcard at the end: the name starts with the pattern.</summary>
        EndWith
    }
}
