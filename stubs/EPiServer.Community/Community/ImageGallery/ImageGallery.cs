// Stand-in for the host platform: an image gallery (a club's, a global or a user's upload gallery).
using EPiServer.Common;
using EPiServer.Common.Owner;

namespace EPiServer.Community.ImageGallery
{
    public class ImageGallery : FrameworkEntityBase, IOwnable
    {
        public ImageGallery(string name, string description, IAuthor author)
        {
            Name = name;
            Description = description;
            Author = author;
            OwnedBy = new OwnerInfo();
        }

        internal string Name { get; private set; }

        internal string Description { get; private set; }

        internal IAuthor Author { get; private set; }

        public OwnerInfo OwnedBy { get; private set; }

        /// <summary>The number of stored images in the gallery, whatever their status.</summary>
        public int NumOfImagesTotal
        {
            get { return ImageGalleryHandler.Instance.CountImages(this); }
        }
    }
}
