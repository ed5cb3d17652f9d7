// Stand-in for the host platform: the EPiServer.Community.Images namespace, imported by the project but none of its types used.
namespace EPiServer.Community.Images
{
    internal static class ImagesNamespace
    {
    }
}
