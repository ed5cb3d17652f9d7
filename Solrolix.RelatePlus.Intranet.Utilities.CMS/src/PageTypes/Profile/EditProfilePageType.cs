/*
 * Edit-profile page type over users. Its breadcrumb URL adds the selected user to the page URL,
 * and its breadcrumb name is null.
 */
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Security;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    [PageType(Name = "Profile - Edit Profile", Filename = "/Templates/Pages/Protected/Profile/EditProfile.aspx")]
    public class EditProfilePageType : ProfileDisplayPageBase<IUser>
    {
    }
}
