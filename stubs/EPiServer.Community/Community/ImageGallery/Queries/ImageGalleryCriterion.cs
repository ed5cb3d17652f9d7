// Stand-in for the host platform: a query condition on an image's gallery.
using EPiServer.Common.Queries;

namespace EPiServer.Community.ImageGallery.Queries
{
    public class ImageGalleryCriterion : EntityCriterionBase
    {
        public IntegerCriterion ID { get; set; }
    }
}
