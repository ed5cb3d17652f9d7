// Stand-in for the host platform: a user's own page, with the user's blog and portrait.
using EPiServer.Common;
using EPiServer.Common.Security;

namespace EPiServer.Community.MyPage
{
    public class MyPage : FrameworkEntityBase
    {
        private readonly IUser _user;

        internal MyPage(IUser user)
        {
            _user = user;
        }

        /// <summary>The user as the user store holds it now.</summary>
        public IUser User
        {
            get { return CommunitySystem.CurrentContext.DefaultSecurity.GetUser(_user.ID) ?? _user; }
        }

        /// <summary>Created with the page; owned by it in the context "Blog".</summary>
        public Blog.Blog Blog { get; internal set; }

        /// <summary>The newest image owned by this page in the context "Portrait"; null when there is none.</summary>
        public ImageGallery.Image Portrait
        {
            get { return EPiServer.Community.ImageGallery.ImageGalleryHandler.Instance.GetOwnedImage(this, "Portrait"); }
        }
    }
}
