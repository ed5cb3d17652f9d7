// Stand-in for the host platform: the title and author of a versioning file, saved by SaveChanges.
using System;

namespace EPiServer.Web.Hosting
{
    public class VersioningSummary
    {
        private readonly VersioningFile _file;

        internal VersioningSummary(VersioningFile file, string title, string author)
        {
            _file = file;
            Title = title;
            Author = author;
        }

        public string Title { get; set; }

        public string Author { get; set; }

        /// <summary>True when the current user may write to the file's folder (Create or Edit access).</summary>
        public bool CanPersist
        {
            get { return _file.CanWrite(); }
        }

        public void SaveChanges()
        {
            _file.DemandWriteAccess();
            _file.SaveSummary(this);
        }
    }
}
