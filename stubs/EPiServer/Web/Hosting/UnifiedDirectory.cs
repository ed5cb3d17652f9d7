// Stand-in for the host platform: a folder of the site's file system with its access list.
using System;
using System.Web.Hosting;
using EPiServer.Core;
using EPiServer.Security;

namespace EPiServer.Web.Hosting
{
    public abstract class UnifiedDirectory : VirtualDirectory
    {
        private readonly string _name;
        private AccessControlList _acl;

        /// <summary>The new folder starts with a copy of the given access list (none: an empty one).</summary>
        internal UnifiedDirectory(VirtualPathVersioningProvider provider, UnifiedDirectory parent, string virtualPath, string name, AccessControlList acl)
            : base(virtualPath)
        {
            Provider = provider;
            Parent = parent;
            _name = name;
            _acl = acl == null ? new AccessControlList(StoreAccessControlList) : acl.Copy(StoreAccessControlList);
        }

        /// <summary>Raised when a new file in any folder has its content and first version (the first version's stream is closed).</summary>
        public static event UnifiedDirectoryEventHandler UnifiedFileAdded;

        public UnifiedDirectory Parent { get; private set; }

        public override string Name
        {
            get { return _name; }
        }

        /// <summary>The folder's access list; Save on it or on a writable clone of it stores the entries.</summary>
        public AccessControlList ACL
        {
            get { return _acl; }
        }

        /// <summary>Set to skip the current user's access check on this folder.</summary>
        public bool BypassAccessCheck { get; set; }

        internal VirtualPathVersioningProvider Provider { get; private set; }

        /// <summary>The page whose page folder holds the path, or null.</summary>
        public static PageData GetOwnerPageFromVirtualPath(string virtualPath)
        {
            return VirtualPathHandler.GetOwnerPage(virtualPath);
        }

        internal bool HasAccess(AccessLevel access)
        {
            return BypassAccessCheck || _acl.QueryDistinctAccess(PrincipalInfo.CurrentPrincipal, access);
        }

        internal void DemandAccess(AccessLevel access)
        {
            if (!HasAccess(access))
            {
                throw new UnauthorizedAccessException(access + " access to " + VirtualPath + " is denied.");
            }
        }

        internal void OnFileAdded(UnifiedFile file)
        {
            var handler = UnifiedFileAdded;
            if (handler != null)
            {
                handler(this, new UnifiedVirtualPathEventArgs(file.VirtualPath, file.VirtualPath));
            }
        }

        private void StoreAccessControlList(AccessControlList acl)
        {
            if (acl != _acl)
            {
                _acl = acl.Copy(StoreAccessControlList);
            }
        }
    }
}
