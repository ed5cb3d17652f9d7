// Stand-in for the host platform: a file whose every write is kept as a version on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EPiServer.Security;

namespace EPiServer.Web.Hosting
{
    public class VersioningFile : UnifiedFile
    {
        private readonly List<VersioningVersion> _versions = new List<VersioningVersion>();
        private readonly string _name;
        private readonly DateTime _created = DateTime.Now;
        private DateTime _changed;

        internal VersioningFile(VersioningDirectory parent, string virtualPath, string name)
            : base(parent, virtualPath)
        {
            _name = name;
            _changed = _created;
            Guid = Guid.NewGuid();
        }

        public Guid Guid { get; private set; }

        public override string Name
        {
            get { return _name; }
        }

        public string Extension
        {
            get { return Path.GetExtension(_name); }
        }

        public override DateTime Created
        {
            get { return _created; }
        }

        public override DateTime Changed
        {
            get { return _changed; }
        }

        /// <summary>A path that keeps pointing at this file: "/link/" + the Guid as 32 hex digits + the extension.</summary>
        public string PermanentLinkVirtualPath
        {
            get { return PermanentLinkMapStore.LinkRoot + Guid.ToString("N") + Extension; }
        }

        public override VersioningSummary Summary
        {
            get
            {
                Parent.DemandAccess(AccessLevel.Read);
                return new VersioningSummary(this, Title, Author);
            }
        }

        internal string Title { get; set; }

        internal string Author { get; set; }

        /// <summary>The current (newest) version's content; empty while nothing has been written.</summary>
        public override Stream Open()
        {
            Parent.DemandAccess(AccessLevel.Read);
            var current = GetVersions().LastOrDefault();
            return current == null ? new MemoryStream(new byte[0], false) : current.OpenContent();
        }

        /// <summary>FileMode.Open reads; any other mode starts a new, empty current version to write to (Create or Edit access needed).</summary>
        public Stream Open(FileMode mode)
        {
            if (mode == FileMode.Open)
            {
                return Open();
            }
            DemandWriteAccess();
            return AddVersion(null);
        }

        /// <summary>Oldest first, so the last one is the current version.</summary>
        public IList<VersioningVersion> GetVersions()
        {
            lock (_versions)
            {
                return _versions.ToList();
            }
        }

        public VersioningVersion GetVersion(string id)
        {
            return GetVersions().FirstOrDefault(v => v.Id.ToString() == id);
        }

        /// <summary>Raises UnifiedFileDeleted, then removes the file and its versions (Delete access needed).</summary>
        public void Delete()
        {
            Parent.DemandAccess(AccessLevel.Delete);
            OnDeleting();
            ((VersioningDirectory)Parent).RemoveFile(this);
            foreach (var version in GetVersions())
            {
                File.Delete(version.ContentPath);
            }
        }

        internal void DemandWriteAccess()
        {
            if (!CanWrite())
            {
                throw new UnauthorizedAccessException("Write access to " + VirtualPath + " is denied.");
            }
        }

        internal bool CanWrite()
        {
            return Parent.HasAccess(AccessLevel.Create) || Parent.HasAccess(AccessLevel.Edit);
        }

        internal void SaveSummary(VersioningSummary summary)
        {
            Title = summary.Title;
            Author = summary.Author;
            _changed = DateTime.Now;
        }

        /// <summary>Adds a new current version, its content copied from the given one (null: empty), and returns it opened for writing; closing the first version's stream adds the file.</summary>
        internal Stream AddVersion(VersioningVersion copyFrom)
        {
            var principal = PrincipalInfo.CurrentPrincipal;
            string createdBy = principal != null && principal.Identity != null ? principal.Identity.Name : null;
            VersioningVersion version;
            lock (_versions)
            {
                var last = _versions.LastOrDefault();
                int id = last == null ? 1 : last.Id + 1;
                // Strictly later than the previous version, so ordering by Created keeps the versions apart.
                DateTime created = last == null || DateTime.Now > last.Created ? DateTime.Now : last.Created.AddTicks(1);
                string contentPath = Path.Combine(((VersioningDirectory)Parent).Provider.PhysicalPath, Guid.NewGuid().ToString("N"));
                version = new VersioningVersion(this, id, created, createdBy, contentPath);
                _versions.Add(version);
                _changed = version.Created;
            }
            var stream = version.Id == 1 ? new FirstVersionStream(this, version.ContentPath) : new FileStream(version.ContentPath, FileMode.Create, FileAccess.Write);
            if (copyFrom != null)
            {
                using (var source = copyFrom.OpenContent())
                {
                    source.CopyTo(stream);
                }
            }
            return stream;
        }

        /// <summary>The content of a file's first version: once it is written and closed, the file is added (UnifiedFileAdded).</summary>
        private class FirstVersionStream : FileStream
        {
            private VersioningFile _file;

            internal FirstVersionStream(VersioningFile file, string path)
                : base(path, FileMode.Create, FileAccess.Write)
            {
                _file = file;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                var file = _file;
                _file = null;
                if (disposing && file != null)
                {
                    file.Parent.OnFileAdded(file);
                }
            }
        }
    }
}
