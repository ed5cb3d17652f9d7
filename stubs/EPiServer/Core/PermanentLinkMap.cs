// Stand-in for the host platform: a permanent (GUID) link and the URL it maps to.
using System;

namespace EPiServer.Core
{
    public class PermanentLinkMap
    {
        public PermanentLinkMap(Guid guid, string mappedUrl)
        {
            Guid = guid;
            MappedUrl = mappedUrl;
        }

        public Guid Guid { get; private set; }

        public string MappedUrl { get; private set; }
    }
}
