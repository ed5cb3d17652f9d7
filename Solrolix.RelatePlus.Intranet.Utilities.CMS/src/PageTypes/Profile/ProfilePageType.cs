/*
 * Profile page type over users whose breadcrumb name is the selected user's display name, got by
 * passing true to GetDisplayName. The breadcrumb URL comes from the profile base.
 */
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Base;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Security;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    [PageType(Name = "Profile - Profile", Filename = "/Templates/Pages/Protected/Profile/Profile.aspx")]
    public class ProfilePageType : ProfileDisplayPageBase<IUser>
    {
        public override string GetDynamicBreadcrumbName()
        {
            if (SelectedUser == null)
            {
                return null;
            }

            return SelectedUser.GetDisplayName(true);
        }
    }
}
