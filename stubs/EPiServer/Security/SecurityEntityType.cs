// Stand-in for the host platform: whether an access entry names a role or a user.
namespace EPiServer.Security
{
    public enum SecurityEntityType
    {
        Role,
        User
    }
}
