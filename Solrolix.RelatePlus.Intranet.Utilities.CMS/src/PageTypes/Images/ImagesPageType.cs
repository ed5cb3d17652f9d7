/*
 * Registers the image page type, mapped to Images.aspx. It declares no properties beyond
 * PageTypeBase.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images {
    [PageTypeAttribute(
      Name = "Images",
      Filename = "/Templates/Pages/Protected/Images/Images.aspx")]
    public class ImagesPageType : PageTypeBase {
    }
}
