// Stand-in for the host platform: a folder of a versioning file system, holding folders and versioned files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EPiServer.Security;

namespace EPiServer.Web.Hosting
{
    public class VersioningDirectory : UnifiedDirectory
    {
        private readonly List<VersioningDirectory> _directories = new List<VersioningDirectory>();
        private readonly List<VersioningFile> _files = new List<VersioningFile>();

        internal VersioningDirectory(VirtualPathVersioningProvider provider, VersioningDirectory parent, string virtualPath, string name, AccessControlList acl)
            : base(provider, parent, virtualPath, name, acl)
        {
        }

        public override IEnumerable Directories
        {
            get
            {
                lock (_directories)
                {
                    return _directories.ToList();
                }
            }
        }

        public override IEnumerable Files
        {
            get
            {
                lock (_files)
                {
                    return _files.ToList();
                }
            }
        }

        public override IEnumerable Children
        {
            get { return Directories.Cast<object>().Concat(Files.Cast<object>()).ToList(); }
        }

        /// <summary>A new empty file (Create access needed), added once its first version is written; an existing file of that name is returned as it is.</summary>
        public VersioningFile CreateFile(string name)
        {
            CheckName(name);
            DemandAccess(AccessLevel.Create);
            VersioningFile file;
            lock (_files)
            {
                file = GetFile(name);
                if (file != null)
                {
                    return file;
                }
                file = new VersioningFile(this, VirtualPath + name, name);
                _files.Add(file);
            }
            return file;
        }

        /// <summary>A new folder with a copy of this folder's access list (Create access needed); an existing one is returned.</summary>
        public VersioningDirectory CreateSubdirectory(string name)
        {
            CheckName(name);
            DemandAccess(AccessLevel.Create);
            return AddSubdirectory(name, ACL);
        }

        internal VersioningDirectory AddSubdirectory(string name, AccessControlList acl)
        {
            lock (_directories)
            {
                var directory = GetSubdirectory(name);
                if (directory == null)
                {
                    directory = new VersioningDirectory(Provider, this, VirtualPath + name + "/", name, acl);
                    _directories.Add(directory);
                }
                return directory;
            }
        }

        internal VersioningDirectory GetSubdirectory(string name)
        {
            lock (_directories)
            {
                return _directories.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal VersioningFile GetFile(string name)
        {
            lock (_files)
            {
                return _files.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            }
        }

        internal void RemoveFile(VersioningFile file)
        {
            lock (_files)
            {
                _files.Remove(file);
            }
        }

        private static void CheckName(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("Not a valid file or folder name: " + name, "name");
            }
        }
    }
}
