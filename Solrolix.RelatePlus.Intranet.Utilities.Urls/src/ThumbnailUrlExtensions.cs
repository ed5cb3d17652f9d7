/*
 * Extension method that exposes ImageUrlUtility.GetThumbnailUrl as thumbnail.GetUrl() to get a
 * download URL.
 */
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public static class ThumbnailUrlExtensions
    {
        public static string GetUrl(this Thumbnail thumbnail)
        {
            return ImageUrlUtility.GetThumbnailUrl(thumbnail);
        }
    }
}
