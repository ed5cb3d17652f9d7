/*
 * Shows a member's blog by looking up that member's MyPage and handing its blog to the SingleBlog
 * control before binding. The base page has already rejected any request with no current user
 * during OnInit.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Blogs;
using Solrolix.RelatePlus.Intranet.Members;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.MyPage;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    public class ProfileBlog : RelatePlusPageBase<ProfileBlogPageType, GeneralGlobalization>
    {
        protected SingleBlog singleBlog;

        protected override void OnLoad(EventArgs e)
        {
            // The member comes from SelectedEntities, not from CurrentUser, so the blog shown can
            // belong to someone other than the viewer.
            IUser user = SelectedEntities.GetSelectedUser();
            var myPage = MyPageHandler.Instance.GetMyPage(user);
            singleBlog.Blog = myPage.Blog;
            singleBlog.DataBind();
            base.OnLoad(e);
        }
    }
}
