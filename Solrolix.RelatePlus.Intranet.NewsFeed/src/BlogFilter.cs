/*
 * A filter that stands for one user's blog and encodes that user as the unique name alias__u<id>.
 * UniqueName writes this form, and Parse and TryParse read back only the id after the last "__"
 * and load the user by it. The news-feed manager then fetches that user's BlogEntryAdded stories.
 */
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.Blog;

namespace Solrolix.RelatePlus.Intranet.NewsFeed
{
    public class BlogFilter : IFilter
    {
        public BlogFilter()
        {
        }

        /// <summary>
        /// The parameterless constructor leaves User null until Parse succeeds.
        /// </summary>
        public BlogFilter(IUser user)
        {
            EntityValidator.ValidateIsNotNull(user, "user");
            EntityValidator.ValidateIsCommittedEntity(user, "user");

            User = user;
        }

        public IUser User { get; protected internal set; }

        public void Parse(string uniqueName)
        {
            // Expected format: {user alias}__u{user id}
            string[] parts = uniqueName.Split(new[] { "__" }, System.StringSplitOptions.None);

            // remove the initiating u
            string userId = parts[parts.Length - 1];
            // Every 'u' is removed, not only the leading one. For example, "alice__u42" leaves the
            // last part "u42", which becomes "42"; the alias itself is never read.
            userId = userId.Replace("u", string.Empty);

            int id;
            if (int.TryParse(userId, out id))
            {
                User = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(id);
            }

            if (User == null)
            {
                throw new System.ArgumentException("Invalid unique name", "uniqueName");
            }
        }

        public string DisplayName
        {
            // Both this and UniqueName dereference User, so they throw if no user has been set.
            get { return string.Format("{0} blog", FormattingUtilities.GetPossessiveCase(User.Alias)); }
        }

        public string UniqueName
        {
            // Alias "alice" with ID 42 gives "alice__u42", which Parse and TryParse read back.
            get { return User.Alias + "__u" + User.ID; }
        }


        public IFilter Parent { get; set; }

        /// <summary>
        /// Parses the same way as Parse but reports failure through a false return and a null
        /// filter instead of throwing. A name with no "__" is treated entirely as the id part.
        /// </summary>
        internal static bool TryParse(string uniqueName, out IFilter filter)
        {
            string[] parts = uniqueName.Split(new[] { "__" }, System.StringSplitOptions.None);

            // remove the initiating u
            string userId = parts[parts.Length - 1];
            userId = userId.Replace("u", string.Empty);

            int id;
            IUser user = null;
            if (int.TryParse(userId, out id))
            {
                user = CommunitySystem.CurrentContext.DefaultSecurity.GetUser(id);
            }

            if (user != null)
            {
                filter = new BlogFilter(user);
                return true;
            }
            else
            {
                filter = null;
                return false;
            }
        }
    }
}
