/*
 * Single-image page type that shows the selected image through ContentDisplayPage, which takes the
 * breadcrumb name and URL from that image.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using PageTypeBuilder;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images
{    
    [PageType(Name = "Images - Single Image", Filename = "/Templates/Pages/Protected/Images/SingleImage.aspx")]
    public class SingleImagePageType : ContentDisplayPage<Image>
    {
    }
}
