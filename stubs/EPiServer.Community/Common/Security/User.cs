// Stand-in for the host platform: the user class of the user store.
using EPiServer.Common.Tags;
using EPiServer.Community;

namespace EPiServer.Common.Security
{
    public class User : FrameworkEntityBase, IUser
    {
        private EntityTagCollection _entityTags = new EntityTagCollection();

        public string UserName { get; set; }

        /// <summary>The sign-in password, checked by the sign-in stand-in.</summary>
        public string Password { get; set; }

        public string Alias { get; set; }

        public string EMail { get; set; }

        public string GivenName { get; set; }

        public string SurName { get; set; }

        public GroupCollection Groups
        {
            get { return CommunitySystem.CurrentContext.DefaultSecurity.GetGroupsOfUser(this); }
        }

        public EntityTagCollection EntityTags
        {
            get { return _entityTags; }
        }

        public override object Clone()
        {
            User clone = (User)base.Clone();
            clone._entityTags = new EntityTagCollection(_entityTags);
            return clone;
        }
    }
}
