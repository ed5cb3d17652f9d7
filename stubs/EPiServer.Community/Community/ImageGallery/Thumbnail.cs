// Stand-in for the host platform: a resized copy of an image, as a file with a URL.
using EPiServer.Common;

namespace EPiServer.Community.ImageGallery
{
    /// <summary>
    /// Proportional fits the image inside the size, MaxWidthMaxHeight does too but never
    /// enlarges it, ScaleToFill stretches it to the size, ReduceAndCrop fills the size and cuts
    /// off the overflow evenly, Pointy_Crop fills it and keeps the top of the image.
    /// </summary>
    public enum ThumbnailFormat
    {
        Proportional = 0,
        MaxWidthMaxHeight = 1,
        ScaleToFill = 2,
        ReduceAndCrop = 3,
        Pointy_Crop = 4
    }

    public class Thumbnail
    {
        internal Thumbnail(Image parent, int width, int height, ThumbnailFormat format, string url)
        {
            Parent = parent;
            Width = width;
            Height = height;
            Format = format;
            Url = url;
        }

        /// <summary>The image it was made from.</summary>
        public IEntity Parent { get; private set; }

        /// <summary>The requested width (the file fits inside it).</summary>
        public int Width { get; private set; }

        public int Height { get; private set; }

        public ThumbnailFormat Format { get; private set; }

        /// <summary>The site-absolute URL of the file; Server.MapPath of it gives the file.</summary>
        public string Url { get; private set; }
    }
}
