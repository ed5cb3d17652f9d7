using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Blog;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    [PageType(Name = "Profile - Profile Blog Entry", Filename = "/Templates/Pages/Protected/Profile/ProfileBlogEntry.aspx")]
    public class ProfileBlogEntryPageType : ProfileDisplayPageBase<Entry>
    {
        /// <summary>
        /// With no entry selected, the default breadcrumb name of the base is used.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            if (SelectedEntity == null)
            {
                return base.GetDynamicBreadcrumbName();
            }

            return SelectedEntity.Header;
        }
    }
}
