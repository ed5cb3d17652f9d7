/*
 * Registers two page types that declare no properties of their own: a member list mapped to
 * Members.aspx and a login page mapped to Login.aspx.
 */
using PageTypeBuilder;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using EPiServer.DataAbstraction;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes {
    [PageTypeAttribute(
     Name = "Members",
     Filename = "/Templates/Pages/Protected/Members.aspx")]
    public class MembersPageType : PageTypeBase {
    }

    [PageTypeAttribute(Name = "Login", Filename = "/Templates/Pages/Login.aspx")]
    public class LoginPageType : PageTypeBase {

    }
}
