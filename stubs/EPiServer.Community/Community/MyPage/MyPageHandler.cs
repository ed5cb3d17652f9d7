// Stand-in for the host platform: the store of the users' own pages.
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;

namespace EPiServer.Community.MyPage
{
    public class MyPageHandler : FrameworkFactoryBase
    {
        private static readonly MyPageHandler _instance = new MyPageHandler();
        private readonly EntityStore<MyPage> _pages = new EntityStore<MyPage>();
        private readonly object _lock = new object();

        public static MyPageHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>The user's page, created with its blog on first request; null for no user.</summary>
        public MyPage GetMyPage(IUser user)
        {
            if (user == null)
            {
                return null;
            }
            lock (_lock)
            {
                MyPage page = _pages.All.FirstOrDefault(p => p.User.ID == user.ID);
                if (page == null)
                {
                    page = _pages.Add(new MyPage(user));
                    Blog.Blog blog = new Blog.Blog(user.UserName, null, new UserAuthor(user));
                    blog.OwnedBy.Entity = page;
                    blog.OwnedBy.Context = "Blog";
                    page.Blog = BlogHandler.Instance.AddBlog(blog);
                    OnEntityAdded(page);
                }
                return page;
            }
        }
    }
}
