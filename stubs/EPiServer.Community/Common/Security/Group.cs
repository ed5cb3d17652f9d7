// Stand-in for the host platform: the group class of the user store.
using EPiServer.Common.Owner;

namespace EPiServer.Common.Security
{
    public class Group : FrameworkEntityBase, IGroup, IOwnable
    {
        private UserCollection _users = new UserCollection();
        private OwnerInfo _ownedBy = new OwnerInfo();

        public Group()
        {
        }

        public Group(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        /// <summary>The members; changes take effect through UpdateGroup.</summary>
        public UserCollection Users
        {
            get { return _users; }
        }

        public OwnerInfo OwnedBy
        {
            get { return _ownedBy; }
        }

        public override object Clone()
        {
            Group clone = (Group)base.Clone();
            clone._users = new UserCollection(_users);
            clone._ownedBy = _ownedBy.Copy();
            return clone;
        }
    }
}
