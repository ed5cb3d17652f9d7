using System.Drawing;

namespace Solrolix.RelatePlus.Intranet.Utilities.Community
{
    /// <summary>
    /// The sizes, in pixels, in which images and portraits are shown. The default pictures are
    /// looked up by size, so each size needs its own default file.
    /// </summary>
    public static class ImageSizes
    {
        public static readonly Size PhotoThumbnail = new Size(100, 100);
        public static readonly Size PhotoListingThumbnail = new Size(150, 150);
        public static readonly Size PhotoFull = new Size(600, 600);
        public static readonly Size ImagePreview = new Size(100, 100);
        public static readonly Size ProfilePhoto = new Size(120, 120);
        public static readonly Size ProfileThumbnailTiny = new Size(32, 32);
        public static readonly Size NewsFeedSize = new Size(48, 48);
    }
}
