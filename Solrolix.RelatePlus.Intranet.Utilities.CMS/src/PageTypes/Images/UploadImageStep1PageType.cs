/*
 * Registers the first step of the image upload flow as a page type, mapped to UploadStep1.aspx,
 * with no properties of its own.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.ImageGallery;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images {
    [PageTypeAttribute(Name = "Images - Upload step 1", Filename = "/Templates/Pages/Protected/Images/UploadStep1.aspx")]
    public class UploadImageStep1PageType : PageTypeBase {
    }

}
