/*
 * Checks member rules in process, against the site that TestHost sets up. xUnit builds a new
 * instance for each test, so InitializeSite runs before every test. One test asks SecurityManager
 * who may add, edit, remove and view entries in a personal blog. The other sets a status twice and
 * then reads it back.
 */
using EPiServer.Common;
using EPiServer.Community.Blog;
using EPiServer.Community.MyPage;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Members;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class ProfileRulesTests
    {
        private readonly SecurityManager _security = SecurityManager.Instance;

        public ProfileRulesTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void OnlyTheOwnerWritesInAPersonalBlogAndEveryMemberReadsItsEntries()
        {
            var owner = TestHost.AddUser("owner");
            var reader = TestHost.AddUser("reader");
            // The personal blog is the one hanging off the owner's my page, so the rules checked
            // are those for personal blogs.
            var blog = MyPageHandler.Instance.GetMyPage(owner).Blog;

            var entry = BlogHandler.Instance.AddEntry(new Entry(blog, "Header", "Body", new UserAuthor(owner)));

            Assert.True(_security.CanAddEntry(owner, blog));
            // reader is an ordinary second member, so each False here comes from not owning the
            // blog rather than from lacking membership.
            Assert.False(_security.CanAddEntry(reader, blog));
            Assert.True(_security.CanEditEntry(owner, entry));
            Assert.True(_security.CanRemoveEntry(owner, entry));
            Assert.True(_security.CanViewEntry(reader, entry));
            Assert.False(_security.CanEditEntry(reader, entry));
            Assert.False(_security.CanRemoveEntry(reader, entry));
        }

        [Fact]
        public void TheNewestStatusIsCurrentAndStaysOutOfThePersonalBlog()
        {
            // The status blog is kept on the stored user, so each call reads the user afresh.
            var security = EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity;
            var user = TestHost.AddUser("status");
            MemberManager.Instance.SetStatusMessage(security.GetUser(user.ID), new StatusMessage { Message = "First" });
            MemberManager.Instance.SetStatusMessage(security.GetUser(user.ID), new StatusMessage { Message = "Second" });
            int total;

            var blog = MyPageHandler.Instance.GetMyPage(user).Blog;
            // Only total is used: zero published, active entries after two statuses shows that
            // neither status became a blog entry.
            BlogHandler.Instance.GetEntries(blog, EntryPublishState.Published, EntityStatus.Active, 1, 10, out total);

            Assert.Equal("Second", security.GetUser(user.ID).GetStatusMessage().Message);
            Assert.Equal(0, total);
        }
    }
}
