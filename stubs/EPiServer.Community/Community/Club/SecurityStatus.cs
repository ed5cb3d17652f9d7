// Stand-in for the host platform: whether users may ask to join a club.
namespace EPiServer.Community.Club
{
    public enum SecurityStatus
    {
        Public = 0,
        Closed = 1
    }
}
