using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.Blog;
using PageTypeBuilder;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    [PageType(Name = "Profile - Profile Blog Entry", Filename = "/Templates/Pages/Protected/Profile/ProfileBlogEntry.aspx")]
    public class ProfileBlogEntryPageType : ProfileDisplayPageBase<Entry>
    {
        /// <summary>
        /// SelectedEntity can be null when no entry is selected, and then this line throws.
        /// </summary>
        public override string GetDynamicBreadcrumbName()
        {
            return SelectedEntity.Header;
        }
    }
}
