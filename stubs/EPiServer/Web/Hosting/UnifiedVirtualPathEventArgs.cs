// Stand-in for the host platform: the paths a file-system event is about, and the event delegates.
using System;

namespace EPiServer.Web.Hosting
{
    public delegate void UnifiedDirectoryEventHandler(UnifiedDirectory sender, UnifiedVirtualPathEventArgs e);

    public delegate void UnifiedFileEventHandler(UnifiedFile sender, UnifiedVirtualPathEventArgs e);

    public class UnifiedVirtualPathEventArgs : EventArgs
    {
        internal UnifiedVirtualPathEventArgs(string virtualPath, string newVirtualPath)
        {
            VirtualPath = virtualPath;
            NewVirtualPath = newVirtualPath;
        }

        public string VirtualPath { get; private set; }

        public string NewVirtualPath { get; private set; }
    }
}
