/*
 * Declares the profile blog page type, bound to ProfileBlog.aspx and showing an IUser profile.
 */
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    [PageTypeBuilder.PageType(Name = "Profile - Profile Blog", Filename = "/Templates/Pages/Protected/Profile/ProfileBlog.aspx")]
    public class ProfileBlogPageType : ProfileDisplayPageBase<IUser>
    {
    }
}
