using EPiServer.Community;
using EPiServer.Community.Blog;
using EPiServer.Community.Forum;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile
{
    /// <summary>
    /// Page type for writing a blog entry for the current user.
    /// </summary>
    [PageTypeBuilder.PageType(Name = "Profile - Write blog entry", Filename = "/Templates/Pages/Protected/Profile/WriteBlogEntry.aspx")]
    public class WriteBlogEntryPageType : ProfileDisplayPageBase<IUser>
    {
        /// <summary>
        /// Gets the user whose profile is being displayed
        /// </summary>
        public override IUser SelectedUser
        {
            get
            {
                // The user is always the current user, whatever the request, so entries are
                // written for the signed-in user.
                return CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
            }
        }
    }
}
