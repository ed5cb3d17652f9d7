// Stand-in for the host platform: sort order of image listings.
using EPiServer.Common.Sorting;

namespace EPiServer.Community.ImageGallery
{
    public enum ImageSortField
    {
        Added = 0
    }

    public class ImageSortOrder
    {
        public ImageSortOrder(ImageSortField field, SortingDirection direction)
        {
            Direction = direction;
        }

        internal SortingDirection Direction { get; private set; }
    }
}
