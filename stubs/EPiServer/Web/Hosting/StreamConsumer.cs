// Stand-in for the host platform: stream copying.
using System.IO;

namespace EPiServer.Web.Hosting
{
    public static class StreamConsumer
    {
        public static void CopyToEnd(Stream source, Stream target)
        {
            source.CopyTo(target);
        }
    }
}
