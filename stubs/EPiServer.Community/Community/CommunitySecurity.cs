// Stand-in for the host platform: the community's store of users and groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Queries;
using EPiServer.Common.Security;

namespace EPiServer.Community
{
    /// <summary>
    /// Users and groups by ID. Membership is kept on the groups (IGroup.Users); IUser.Groups is read
    /// from them. Add/Update raise the FrameworkFactoryBase entity events.
    /// </summary>
    public class CommunitySecurity : FrameworkFactoryBase
    {
        private readonly EntityStore<User> _users = new EntityStore<User>();
        private readonly EntityStore<Group> _groups = new EntityStore<Group>();
        private readonly object _lock = new object();

        /// <summary>The user whose user name is the current principal's name (request, else thread); null when signed out.</summary>
        public IUser CurrentUser
        {
            get
            {
                HttpContext context = HttpContext.Current;
                IPrincipal principal = context != null && context.User != null ? context.User : Thread.CurrentPrincipal;
                if (principal == null || principal.Identity == null || !principal.Identity.IsAuthenticated)
                {
                    return null;
                }
                return GetUserByUserName(principal.Identity.Name);
            }
        }

        /// <summary>A new, unsaved group to fill in and pass to AddGroup.</summary>
        public IGroup NewGroup
        {
            get { return new Group(); }
        }

        public IUser AddUser(IUser user)
        {
            User stored = (User)user;
            lock (_lock)
            {
                if (GetUserByUserName(stored.UserName) != null)
                {
                    throw new ArgumentException("A user named " + stored.UserName + " already exists.", "user");
                }
                _users.Add(stored);
            }
            OnEntityAdded(stored);
            return stored;
        }

        public void UpdateUser(IUser user)
        {
            User stored = (User)user;
            lock (_lock)
            {
                _users.Update(stored);
                foreach (Group group in _groups.All)
                {
                    for (int i = 0; i < group.Users.Count; i++)
                    {
                        if (group.Users[i].ID == stored.ID)
                        {
                            group.Users[i] = stored;
                        }
                    }
                }
            }
            OnEntityUpdated(stored);
        }

        /// <summary>Null when absent.</summary>
        public IUser GetUser(int id)
        {
            return _users.Get(id);
        }

        /// <summary>Null when absent; the name is compared without case.</summary>
        public IUser GetUserByUserName(string userName)
        {
            return _users.All.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase));
        }

        public UserCollection GetUsers()
        {
            return new UserCollection(_users.All.OrderBy(u => u.ID));
        }

        /// <summary>Users whose user name, alias, names or e-mail contain the text (without case).</summary>
        public IEnumerable<IUser> FindUsers(string query)
        {
            string text = (query ?? string.Empty).Trim();
            return _users.All
                .Where(u => new[] { u.UserName, u.Alias, u.GivenName, u.SurName, u.EMail, u.GivenName + " " + u.SurName }
                    .Any(v => v != null && v.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                .OrderBy(u => u.ID)
                .Cast<IUser>()
                .ToList();
        }

        /// <summary>One page (1-based) of the users matching the query.</summary>
        public UserCollection GetQueryResult(UserQuery query, int page, int pageSize, out int totalItems)
        {
            return new UserCollection(EntityStore.Page(query.Apply(_users.All.OrderBy(u => u.ID)), page, pageSize, out totalItems));
        }

        public IGroup AddGroup(IGroup group)
        {
            Group stored = (Group)group;
            _groups.Add(stored);
            OnEntityAdded(stored);
            return stored;
        }

        public void UpdateGroup(IGroup group)
        {
            _groups.Update((Group)group);
            OnEntityUpdated(group);
        }

        internal IGroup GetGroup(int id)
        {
            return _groups.Get(id);
        }

        internal IGroup GetGroupByName(string name)
        {
            return _groups.All.OrderBy(g => g.ID).FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal GroupCollection GetGroupsOfUser(IUser user)
        {
            return new GroupCollection(_groups.All.Where(g => g.Users.Any(u => u.ID == user.ID)).OrderBy(g => g.ID));
        }
    }
}
