// Stand-in for the host platform: a file of the site's file system.
using System;
using System.Web.Hosting;

namespace EPiServer.Web.Hosting
{
    public abstract class UnifiedFile : VirtualFile
    {
        internal UnifiedFile(UnifiedDirectory parent, string virtualPath)
            : base(virtualPath)
        {
            Parent = parent;
        }

        /// <summary>Raised when a file is being deleted, while it can still be read.</summary>
        public static event UnifiedFileEventHandler UnifiedFileDeleted;

        public UnifiedDirectory Parent { get; private set; }

        public abstract DateTime Created { get; }

        public abstract DateTime Changed { get; }

        /// <summary>Title and author; reading needs Read access to the folder.</summary>
        public abstract VersioningSummary Summary { get; }

        internal void OnDeleting()
        {
            var handler = UnifiedFileDeleted;
            if (handler != null)
            {
                handler(this, new UnifiedVirtualPathEventArgs(VirtualPath, null));
            }
        }
    }
}
