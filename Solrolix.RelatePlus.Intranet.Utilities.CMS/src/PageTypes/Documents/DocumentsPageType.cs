/*
 * Registers the documents list page type and its template, adding nothing to the common page base.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Documents
{
    [PageType(Name = "Documents", Filename = "/Templates/Pages/Protected/Documents/DocumentsList.aspx")]
    public class DocumentsPageType : PageTypeBase
    {
    }
}
