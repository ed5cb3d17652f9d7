/*
 * Holds a document's community-side record and turns it into a syndication item. The record is
 * keyed by the versioned file's Guid and keeps the file's virtual path. DocumentManager creates,
 * finds and removes these records by that Guid and resolves the file back from Path.
 */
using System;
using System.ServiceModel.Syndication;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Data;
using EPiServer.Data.Dynamic;
using EPiServer.Web.Hosting;
using EPiServer.Common.Syndication;
using Solrolix.RelatePlus.Intranet.Framework.PlatformIntegration;

namespace Solrolix.RelatePlus.Intranet.Documents
{  
    [EPiServerDataContract]
    public class VersioningFileCommunityEntity : DynamicCommunityEntity, ISyndicatable
    {
        public VersioningFileCommunityEntity()
        {
        }
        
        /// <summary>
        /// The identity is built from file.Guid, which is how DocumentManager.GetCommunityEntity
        /// finds the record again; the path is captured once, here.
        /// </summary>
        public VersioningFileCommunityEntity(VersioningFile file)
            : base(Identity.NewIdentity(file.Guid))
        {
            Path = file.VirtualPath;
        }

        [EPiServerDataMember]
        public string Path { get; set; }

        public override string[] CacheKey
        {
            get
            {
                return new string[] { "VersioningFileCommunityEntity", ID.ToString() };
            }
        }

        public SyndicationItem ToSyndicationItem()
        {
            VersioningFile file = DocumentManager.Instance.GetFile(this);
            string title = "Document uploaded: " + DocumentManager.Instance.GetDisplayName(file);
            IAuthor author = DocumentManager.Instance.GetUploader(file);

            // The item is dated by the later of Created and Changed, so a file created on one day
            // and changed three days later is dated by the change.
            return new SyndicationItem(
                title,
                new TextSyndicationContent(String.Format("{0} uploaded the document “{1}” ({2}).", author.Name, DocumentManager.Instance.GetDisplayName(file), file.Extension)),
                new Uri(file.VirtualPath, UriKind.Relative),
                file.Guid.ToString(),
                new DateTimeOffset((file.Created > file.Changed ? file.Created : file.Changed)))
            {
                Authors = { author.ToSyndicationPerson() }
            };
        }
    }
}
