/*
 * Registers the edit-image page type and its template, with no properties beyond the common page
 * base.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.Community.ImageGallery;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images
{
    [PageType(Name = "Images - Edit Image", Filename = "/Templates/Pages/Protected/Images/EditImage.aspx")]
    public class EditImagePageType : PageTypeBase
    {
    }
}
