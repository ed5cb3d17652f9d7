// Stand-in for the host platform: the site's file systems, looked up by name, and their page folders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using EPiServer.Core;

namespace EPiServer.Web.Hosting
{
    /// <summary>
    /// Two file systems: "SiteDocuments" at /Documents/ and "SitePageFiles" (the page folders) at /PageFiles/.
    /// Folders, versions and access lists live in memory, file contents under App_Data/VirtualFiles/&lt;name&gt;,
    /// which is emptied when the process starts since nothing else outlives it.
    /// </summary>
    public static class VirtualPathHandler
    {
        private static readonly List<VirtualPathVersioningProvider> _providers = new List<VirtualPathVersioningProvider>();
        private static bool _registered;

        static VirtualPathHandler()
        {
            string physicalRoot = HostingEnvironment.IsHosted
                ? HostingEnvironment.MapPath("~/App_Data/VirtualFiles")
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "VirtualFiles");
            PageFolderProvider = CreateProvider("SitePageFiles", "PageFiles", physicalRoot);
            CreateProvider("SiteDocuments", "Documents", physicalRoot);
        }

        public static VirtualPathVersioningProvider PageFolderProvider { get; private set; }

        public static string PageDirectoryRootVirtualPath
        {
            get { return PageFolderProvider.VirtualPathRoot; }
        }

        /// <summary>The provider registered under the name, or null.</summary>
        public static VirtualPathProvider GetProvider(string name)
        {
            return _providers.FirstOrDefault(p => p.Name == name);
        }

        /// <summary>Puts the file systems in front of the hosting environment's provider, "SiteDocuments" first in line.</summary>
        internal static void RegisterWithHosting()
        {
            lock (_providers)
            {
                if (_registered || !HostingEnvironment.IsHosted)
                {
                    return;
                }
                _registered = true;
            }
            HostingEnvironment.RegisterVirtualPathProvider(PageFolderProvider);
            HostingEnvironment.RegisterVirtualPathProvider(GetProvider("SiteDocuments"));
        }

        /// <summary>The page's folder, named after its PageFolderID; a new one gets a copy of the page's access list.</summary>
        internal static UnifiedDirectory GetPageDirectory(PageData page, bool create)
        {
            var folderId = page.Property["PageFolderID"];
            if (folderId == null || folderId.IsNull)
            {
                return null;
            }
            var root = PageFolderProvider.Root;
            return create ? root.AddSubdirectory(folderId.ToString(), page.ACL) : root.GetSubdirectory(folderId.ToString());
        }

        internal static PageData GetOwnerPage(string virtualPath)
        {
            string path = ToAbsolute(virtualPath);
            if (!PageFolderProvider.Owns(path))
            {
                return null;
            }
            string folderId = (path.TrimEnd('/') + "/").Substring(PageDirectoryRootVirtualPath.Length).Split('/')[0];
            return DataFactory.Instance.FindPage(p => p.Property["PageFolderID"] != null && p.Property["PageFolderID"].ToString() == folderId);
        }

        internal static VersioningFile FindFile(Guid guid)
        {
            return _providers.SelectMany(p => AllFiles(p.Root)).FirstOrDefault(f => f.Guid == guid);
        }

        /// <summary>The file a permanent link path (see PermanentLinkMapStore) points at, or null.</summary>
        internal static VersioningFile FindLinkedFile(string virtualPath)
        {
            Guid guid;
            return PermanentLinkMapStore.TryParseLink(virtualPath, out guid) ? FindFile(guid) : null;
        }

        internal static VirtualPathVersioningProvider FindOwner(string virtualPath)
        {
            string path = ToAbsolute(virtualPath);
            return path == null ? null : _providers.FirstOrDefault(p => p.Owns(path));
        }

        /// <summary>"~/x" becomes "&lt;application path&gt;/x".</summary>
        internal static string ToAbsolute(string virtualPath)
        {
            if (virtualPath == null || !virtualPath.StartsWith("~"))
            {
                return virtualPath;
            }
            return ApplicationPath + virtualPath.Substring(1).TrimStart('/');
        }

        internal static string ApplicationPath
        {
            get { return (HttpRuntime.AppDomainAppVirtualPath ?? "/").TrimEnd('/') + "/"; }
        }

        private static IEnumerable<VersioningFile> AllFiles(VersioningDirectory directory)
        {
            return directory.Files.Cast<VersioningFile>()
                .Concat(directory.Directories.Cast<VersioningDirectory>().SelectMany(AllFiles));
        }

        private static VirtualPathVersioningProvider CreateProvider(string name, string folder, string physicalRoot)
        {
            string physicalPath = Path.Combine(physicalRoot, name);
            if (Directory.Exists(physicalPath))
            {
                Directory.Delete(physicalPath, true);
            }
            Directory.CreateDirectory(physicalPath);
            var provider = new VirtualPathVersioningProvider(name, ApplicationPath + folder + "/", physicalPath);
            _providers.Add(provider);
            return provider;
        }
    }
}
