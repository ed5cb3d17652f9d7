/*
 * Registers the page type and template for the second image-upload step, adding nothing to the
 * common page base.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Images
{    
    [PageType(Name = "Images - Upload step 2", Filename = "/Templates/Pages/Protected/Images/UploadStep2.aspx")]
    public class UploadImageStep2PageType : PageTypeBase
    {
    }
}
