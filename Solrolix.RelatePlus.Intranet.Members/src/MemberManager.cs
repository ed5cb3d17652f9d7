/*
 * Keeps per-user status messages and link containers, finding each through an attribute on the
 * user and creating it the first time it is needed. Status messages are entries in a dedicated
 * blog referenced by the "StatusMessageBlog" attribute. Reading takes the newest published, active
 * entry, and writing adds a new entry, so earlier messages remain. Link containers are found by a
 * GUID string in "LinkContainerGuid". When either object is missing it is created, and a clone of
 * the user is given the new attribute and saved through default security.
 */
using System;
using System.Linq;
using EPiServer.Community.Blog;
using Solrolix.RelatePlus.Intranet.Links;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Members
{
    public class MemberManager
    {
        /// <summary>
        /// A single shared instance is created when the type initializes, and it holds no state.
        /// </summary>
        private static MemberManager _instance = new MemberManager();

        public static MemberManager Instance
        {
            get { return _instance; }
        }

        private Blog GetOrCreateStatusMessageBlog(IUser user)
        {
            var blog = user.GetAttributeValue<Blog>("StatusMessageBlog");
            if (blog == null)
            {
                blog = new Blog("StatusMessageBlog", null, new EPiServer.Common.UserAuthor(user));
                blog.SetAttributeValue("IsStatusMessageBlog", true);
                // The blog returned by AddBlog is the one stored on the user and returned.
                blog = BlogHandler.Instance.AddBlog(blog);

                // The attribute is set and saved on a clone, so the caller's user object keeps its
                // old, empty attribute value.
                var userClone = (IUser) user.Clone();
                userClone.SetAttributeValue("StatusMessageBlog", blog);
                EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(userClone);
            }
            return blog;
        }

        public StatusMessage GetStatusMessage(IUser user)
        {
            var blog = GetOrCreateStatusMessageBlog(user);
            int total;
            var sortOrder = new EntrySortOrder(EntrySortField.Created, EPiServer.Common.Sorting.SortingDirection.Descending);
            // Page 1 with page size 1, sorted by Created descending, yields only the newest entry;
            // total is ignored.
            var messages = BlogHandler.Instance.GetEntries(blog, EntryPublishState.Published, EPiServer.Common.EntityStatus.Active, 1, 1, out total, new[] { sortOrder });
            var entry = messages.FirstOrDefault();
            // Returns null when there is no entry or its body is null, yet the blog has still been
            // created and saved as a side effect.
            if (entry == null || entry.Body == null)
                return null;
            return new StatusMessage() {
                Message = entry.Body,
                EditDate = entry.Created
            };
        }
        
        public void SetStatusMessage(IUser user, StatusMessage message)
        {
            var blog = GetOrCreateStatusMessageBlog(user);
            // Every call adds a new entry titled "StatusMessage" rather than editing one, and the
            // user is the author.
            var entry = new Entry(blog, "StatusMessage", message.Message, new EPiServer.Common.UserAuthor(user));
            BlogHandler.Instance.AddEntry(entry);
        }

        public LinkContainer GetOrCreateLinkContainer(IUser user)
        {
            LinkContainer linkContainer = null;

            var containerGuidString = user.GetAttributeValue<string>("LinkContainerGuid");
            Guid containerGuid;


            // A missing or malformed GUID skips the lookup and falls through to creation, as does
            // a lookup that returns null.
            if (Guid.TryParse(containerGuidString, out containerGuid))
            {
                linkContainer = LinkManager.Instance.GetLinkContainer( containerGuid );
            }

            if (linkContainer == null)
            {
                linkContainer = new LinkContainer
                {
                    Name = string.Format("LinkContainer for user {0}", user.Alias)
                };

                // The returned container supplies the UniqueID that is stored on the user.
                linkContainer = LinkManager.Instance.AddLinkContainer(linkContainer);

                // The parameter is reassigned to a clone, so the caller's user object is not
                // modified.
                user = (IUser) user.Clone();
                user.SetAttributeValue("LinkContainerGuid", linkContainer.UniqueID.ToString());
                EPiServer.Community.CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(user);
            }
            
            return linkContainer;
        }
    }
}
