// Stand-in for the host platform: a set of access rights.
namespace EPiServer.Common.Security
{
    public interface IAccessRights
    {
        /// <summary>A new set holding the rights of both.</summary>
        IAccessRights Merge(IAccessRights rights);
    }
}
