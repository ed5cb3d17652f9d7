// Stand-in for the host platform: a query over images, run by QueryHandler.
using EPiServer.Common.Queries;

namespace EPiServer.Community.ImageGallery.Queries
{
    /// <summary>ImageGallery applies to Image.ImageGallery, Created to Image.Created.</summary>
    public class ImageQuery : FrameworkEntityQueryBase
    {
        public ImageGalleryCriterion ImageGallery { get; set; }

        public DateTimeCriterion Created { get; set; }
    }
}
