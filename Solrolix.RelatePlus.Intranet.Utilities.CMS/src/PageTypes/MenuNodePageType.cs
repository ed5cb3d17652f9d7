/*
 * Registers the menu node page type, mapped to MenuNode.aspx. It adds nothing beyond PageTypeBase.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes {
    [PageTypeAttribute(Name = "Menu Node", Filename = "/Templates/Pages/SystemPages/MenuNode.aspx")]
    public class MenuNodePageType : PageTypeBase {
         
    }
}
