// Stand-in for the host platform: an image, its file kept under App_Data.
using System;
using System.IO;
using System.ServiceModel.Syndication;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Content;
using EPiServer.Common.Owner;
using EPiServer.Common.Syndication;

namespace EPiServer.Community.ImageGallery
{
    public class Image : FrameworkEntityBase, IContent, ISyndicatable, ICategorizableEntity, IOwnable
    {
        /// <summary>gallery may be null (a club logo); the content is read at once and written to disk when the image is stored.</summary>
        public Image(ImageGallery imageGallery, string name, string description, IAuthor author, Stream content)
        {
            ImageGallery = imageGallery;
            Header = name;
            Description = description;
            Author = author;
            Created = DateTime.Now;
            OwnedBy = new OwnerInfo();
            if (content != null)
            {
                using (MemoryStream buffer = new MemoryStream())
                {
                    content.CopyTo(buffer);
                    Content = buffer.ToArray();
                }
            }
        }

        public ImageGallery ImageGallery { get; set; }

        public string Header { get; set; }

        internal string Description { get; private set; }

        public IAuthor Author { get; private set; }

        public DateTime Created { get; internal set; }

        public OwnerInfo OwnedBy { get; private set; }

        /// <summary>The physical path of the original file; null until the image is stored.</summary>
        public string OriginalAbsolutePath { get; internal set; }

        internal byte[] Content { get; set; }

        public SyndicationItem ToSyndicationItem()
        {
            return ContentSyndication.ToSyndicationItem(this, Header, Description, Author, Created);
        }

        public override object Clone()
        {
            Image clone = (Image)base.Clone();
            clone.OwnedBy = OwnedBy.Copy();
            return clone;
        }
    }
}
