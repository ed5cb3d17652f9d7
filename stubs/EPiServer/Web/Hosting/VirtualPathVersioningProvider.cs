// Stand-in for the host platform: a file system of versioning folders and files under one virtual root.
using System;
using System.Linq;
using System.Web.Hosting;
using EPiServer.Security;

namespace EPiServer.Web.Hosting
{
    /// <summary>
    /// Resolves paths under one virtual root by walking their segments from Root through folders to
    /// a file or version; unlike the platform's providers, which are created from configuration
    /// with a name and settings, this one is only built in code through the internal constructor by
    /// VirtualPathHandler.
    /// </summary>
    public class VirtualPathVersioningProvider : VirtualPathProvider
    {
        /// <summary>A provider for virtualPathRoot (e.g. "/Documents/") keeping file contents in physicalPath.</summary>
        internal VirtualPathVersioningProvider(string name, string virtualPathRoot, string physicalPath)
        {
            Name = name;
            VirtualPathRoot = virtualPathRoot;
            PhysicalPath = physicalPath;
            Root = new VersioningDirectory(this, null, virtualPathRoot, virtualPathRoot.Trim('/').Split('/').Last(), null);
        }

        public string VirtualPathRoot { get; private set; }

        internal string Name { get; private set; }

        internal string PhysicalPath { get; private set; }

        internal VersioningDirectory Root { get; private set; }

        /// <summary>Paths of the other file systems and permanent file links are answered too.</summary>
        public override bool FileExists(string virtualPath)
        {
            var owner = VirtualPathHandler.FindOwner(virtualPath);
            if (owner != null)
            {
                return owner.Find(virtualPath) is UnifiedFile;
            }
            return VirtualPathHandler.FindLinkedFile(virtualPath) != null || (Previous != null && Previous.FileExists(virtualPath));
        }

        /// <summary>The file or version, null when missing; throws UnauthorizedAccessException without Read access to its folder.</summary>
        public override VirtualFile GetFile(string virtualPath)
        {
            var owner = VirtualPathHandler.FindOwner(virtualPath);
            var file = owner != null ? owner.Find(virtualPath) as UnifiedFile : VirtualPathHandler.FindLinkedFile(virtualPath);
            if (file == null)
            {
                return owner == null && Previous != null ? Previous.GetFile(virtualPath) : null;
            }
            file.Parent.DemandAccess(AccessLevel.Read);
            return file;
        }

        public override bool DirectoryExists(string virtualDir)
        {
            var owner = VirtualPathHandler.FindOwner(virtualDir);
            if (owner != null)
            {
                return owner.Find(virtualDir) is UnifiedDirectory;
            }
            return Previous != null && Previous.DirectoryExists(virtualDir);
        }

        public override VirtualDirectory GetDirectory(string virtualDir)
        {
            var owner = VirtualPathHandler.FindOwner(virtualDir);
            if (owner != null)
            {
                return owner.Find(virtualDir) as UnifiedDirectory;
            }
            return Previous != null ? Previous.GetDirectory(virtualDir) : null;
        }

        internal bool Owns(string absolutePath)
        {
            return (absolutePath.TrimEnd('/') + "/").StartsWith(VirtualPathRoot, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The folder, file or version ("&lt;file path&gt;/&lt;version id&gt;") at the path, or null.</summary>
        internal object Find(string virtualPath)
        {
            string[] segments = VirtualPathHandler.ToAbsolute(virtualPath).Substring(VirtualPathRoot.Length - 1)
                .Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            VersioningDirectory directory = Root;
            for (int i = 0; i < segments.Length; i++)
            {
                var subdirectory = directory.GetSubdirectory(segments[i]);
                if (subdirectory != null)
                {
                    directory = subdirectory;
                    continue;
                }
                var file = directory.GetFile(segments[i]);
                if (file == null || i < segments.Length - 2)
                {
                    return null;
                }
                return i == segments.Length - 1 ? (object)file : file.GetVersion(segments[i + 1]);
            }
            return directory;
        }
    }
}
