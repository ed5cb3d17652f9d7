/*
 * Web page that, when loaded, grants each user returned by the community's default security
 * provider read and entry-creation rights on the blog of that user's personal page, before running
 * the base page load. It also fetches the approved clubs, visible and hidden, in one page of
 * results. A separate helper builds a club's full permission set. It gives editor rights to the
 * club's creator and the community admin group, and read rights to club members or to all
 * community members. Club members also get read and contribution rights on the club's gallery,
 * calendar, forum room and news blog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EPiServer.Community.Club;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Community.MyPage;
using EPiServer.Community.Blog.Security;
using EPiServer.Common.Categories;
using EPiServer.Common.Message;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using EPiServer.Community.Club.Security;
using EPiServer.Common.Cache;
using EPiServer.Community.ImageGallery.Security;
using EPiServer.Community.Calendar.Security;
using EPiServer.Community.Blog;
using Solrolix.RelatePlus.Intranet.Members;
using EPiServer.Community.Forum.Security;
using EPiServer.Common.Diagnostics;
using EPiServer.Common;
using EPiServer.Community;

using EPiServer.Community.Forum;


namespace Solrolix.RelatePlus.Intranet.Web.TestClients
{
    public partial class FixSecurity : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            int totalItems;
            // Page 1 with int.MaxValue as page size asks for all approved clubs in one call. The
            // combined flags cover both visible and hidden clubs, and totalItems receives the
            // overall count.
            ClubCollection clubs = ClubHandler.Instance.GetClubs(EntityStatus.Approved, ClubHideStatus.Visible | ClubHideStatus.Hidden, null, 1, int.MaxValue, out totalItems, null);

            foreach (Club club in clubs)
            { 
            }
            
            var users = CommunitySystem.CurrentContext.DefaultSecurity.GetUsers();
            foreach (var user in users)
            {
                SetUserBlogSecurity(user);
            }

            // The base load, and with it the page's Load event handlers, runs only after every
            // user's blog rights have been written.
            base.OnLoad(e);
        }

        // Set access rights to our Blog, to be made editor by default
        private void SetUserBlogSecurity(IUser user)
        {
            BlogAccessRights rights = new BlogAccessRights { Read = true, CreateEntry = true };            
            Blog blog = MyPageHandler.Instance.GetMyPage(user).Blog;
            
            // Rights are granted to the single user rather than a group, so each user's entry on
            // their own blog is set independently of the others.
            EntitySecurityHandler.Instance.SetAccessRights(blog, user, rights);
        }

        private void SetClubSecurity(Club club)
        {
            // A null club is skipped before the members group is fetched or any rights are
            // written.
            if (club == null)
                return;

            var clubMembersGroup = SecurityManager.Instance.GetClubMembersGroup(club, true);

            // The club author is cast to UserAuthor, so any other author type throws
            // InvalidCastException. A null underlying user ends the method before any rights
            // change.
            var creator = ((UserAuthor)club.Author).User;
            if (creator == null)
                return;

            // Set access rights to the creator of the club, to be made editor by default
            FrameworkEntityAccessRights editorRights = new FrameworkEntityAccessRights 
            { 
                Read = true, Categorize = true, Modify = true, Remove = true, Comment = true 
            };

            // The same editor rights object is applied to the creator and to the community admin
            // group.
            EntitySecurityHandler.Instance .SetAccessRights(club, creator, editorRights);           
            EntitySecurityHandler.Instance .SetAccessRights(club, SecurityManager.Instance.GetCommunityAdminGroup(), editorRights);

            // Set access rights to the club, depending on whether it is public or hidden
            IGroup readingGroup = club.IsHidden ?
                clubMembersGroup:
                SecurityManager.Instance.GetCommunityMemberGroup();

            FrameworkEntityAccessRights readRights = new FrameworkEntityAccessRights { Read = true };
            // Hidden clubs are readable only by their own members, public ones by every community
            // member. For example, IsHidden false gives the community member group read access.
            EntitySecurityHandler.Instance.SetAccessRights(club, readingGroup, readRights);

            // Set access rights to related club entities, depending on whether it is public or hidden
            FrameworkEntityAccessRights relatedReadRights = new FrameworkEntityAccessRights { Read = true };
            // The reading group gets plain read access on each of the four related entities, so
            // their visibility follows the club's own.
            EntitySecurityHandler.Instance.SetAccessRights(club.ImageGallery, readingGroup, relatedReadRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.Calendar, readingGroup, relatedReadRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.ForumRoom, readingGroup, relatedReadRights);
            EntitySecurityHandler.Instance.SetAccessRights(club.NewsBlog, readingGroup, relatedReadRights);

            // Set access rights to all club members
            ImageGalleryAccessRights rightsgallery = new ImageGalleryAccessRights { Read = true, Upload = true };
            // Club members then get type-specific rights on top of reading: upload to the gallery,
            // events in the calendar, topics in the forum room and entries in the news blog.
            EntitySecurityHandler.Instance.SetAccessRights(club.ImageGallery, clubMembersGroup, rightsgallery);

            CalendarAccessRights rightsCalendar = new CalendarAccessRights { Read = true, CreateEvent = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.Calendar, clubMembersGroup, rightsCalendar);


            var rightsforum = new RoomAccessRights { Read = true, CreateTopic = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.ForumRoom, clubMembersGroup, rightsforum);

            BlogAccessRights rightsblog = new BlogAccessRights { Read = true, CreateEntry = true };
            EntitySecurityHandler.Instance.SetAccessRights(club.NewsBlog, clubMembersGroup, rightsblog);

            CommunitySystem.CurrentContext.DefaultSecurity.GetUserByUserName("first.last@company.example");

            var hasAccess = EntitySecurityHandler.Instance.CheckAccess(club.NewsBlog, clubMembersGroup, rightsblog);

        }
    }
}
