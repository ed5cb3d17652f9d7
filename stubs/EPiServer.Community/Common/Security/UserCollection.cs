// Stand-in for the host platform: a list of users.
using System.Collections.Generic;

namespace EPiServer.Common.Security
{
    public class UserCollection : List<IUser>
    {
        public UserCollection()
        {
        }

        public UserCollection(IEnumerable<IUser> users)
            : base(users)
        {
        }

        /// <summary>Removes every entry that is the same user (by ID).</summary>
        public void RemoveEntity(IUser user)
        {
            RemoveAll(u => EntityEqualityComparer.AreSame(u, user));
        }
    }
}
