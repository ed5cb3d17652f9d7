// Stand-in for the host platform: one stored version of a versioning file.
using System;
using System.IO;
using EPiServer.Security;

namespace EPiServer.Web.Hosting
{
    public class VersioningVersion : UnifiedFile
    {
        private readonly VersioningFile _file;
        private readonly DateTime _created;

        internal VersioningVersion(VersioningFile file, int id, DateTime created, string createdBy, string contentPath)
            : base(file.Parent, file.VirtualPath + "/" + id)
        {
            _file = file;
            _created = created;
            Id = id;
            CreatedBy = createdBy;
            ContentPath = contentPath;
        }

        /// <summary>1 for the first version of the file, then counting up.</summary>
        public int Id { get; private set; }

        /// <summary>The version number.</summary>
        public override string Name
        {
            get { return Id.ToString(); }
        }

        public string CreatedBy { get; private set; }

        public override DateTime Created
        {
            get { return _created; }
        }

        public override DateTime Changed
        {
            get { return _created; }
        }

        public override VersioningSummary Summary
        {
            get { return _file.Summary; }
        }

        internal string ContentPath { get; private set; }

        public override Stream Open()
        {
            Parent.DemandAccess(AccessLevel.Read);
            return OpenContent();
        }

        /// <summary>Makes this content current again as a new version of the file (Create or Edit access needed).</summary>
        public void Restore()
        {
            _file.DemandWriteAccess();
            _file.AddVersion(this).Close();
        }

        internal Stream OpenContent()
        {
            return File.Exists(ContentPath) ? (Stream)File.OpenRead(ContentPath) : new MemoryStream(new byte[0], false);
        }
    }
}
