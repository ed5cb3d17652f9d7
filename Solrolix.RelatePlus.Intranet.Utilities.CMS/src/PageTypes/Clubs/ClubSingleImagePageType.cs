/*
 * Club single-image page type. Its breadcrumb shows the selected image's header and URL, and it
 * falls back to the club page breadcrumb when no image is selected.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.ImageGallery;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs
{
    [PageType(Name = "Club - Single Image", Filename = "/Templates/Pages/Protected/Clubs/ClubSingleImage.aspx")]
    public class ClubSingleImagePageType : ClubPageBase
    {
        /// <summary>
        /// With no image selected, the club page's own breadcrumb is used.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            if (SelectedImage == null)
            {
                return base.GetDynamicBreadcrumbName();
            }

            return SelectedImage.Header;
        }

        public override string GetDynamicBreadcrumbUrl()
        {
            if (SelectedImage == null)
            {
                // With no image, the club base adds the selected club to this page's URL instead.
                return base.GetDynamicBreadcrumbUrl();
            }

            return SelectedImage.GetUrl();
        }
        
        /// <summary>
        /// Each read creates a new helper and looks the image up again, so each breadcrumb method
        /// looks it up twice when an image is present.
        /// </summary>
        public Image SelectedImage
        {
            get
            {
                return (new SelectedEntitiesHelper()).GetSelectedImage();
            }
        }

    }
}
