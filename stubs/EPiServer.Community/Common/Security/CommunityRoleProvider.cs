// Stand-in for the host platform: the role provider whose roles are the community groups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using EPiServer.Common.Data;
using EPiServer.Community;

namespace EPiServer.Common.Security
{
    /// <summary>A user's roles are the names of the community groups the user is in.</summary>
    public class CommunityRoleProvider : RoleProvider
    {
        public override string ApplicationName { get; set; }

        private static CommunitySecurity Store
        {
            get { return CommunitySystem.CurrentContext.DefaultSecurity; }
        }

        /// <summary>Empty for an unknown user.</summary>
        public override string[] GetRolesForUser(string username)
        {
            IUser user = Store.GetUserByUserName(username);
            return user == null ? new string[0] : user.Groups.Select(g => g.Name).ToArray();
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            return GetRolesForUser(username).Contains(roleName, StringComparer.OrdinalIgnoreCase);
        }

        public override bool RoleExists(string roleName)
        {
            return Store.GetGroupByName(roleName) != null;
        }

        public override string[] GetAllRoles()
        {
            return AllGroups().Select(g => g.Name).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        public override string[] GetUsersInRole(string roleName)
        {
            IGroup group = GetExistingGroup(roleName);
            return group.Users.Select(u => u.UserName).ToArray();
        }

        /// <summary>Members of the group whose user name contains the text, without case.</summary>
        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            return GetUsersInRole(roleName).Where(n => n.IndexOf(usernameToMatch ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0).ToArray();
        }

        public override void CreateRole(string roleName)
        {
            if (RoleExists(roleName))
            {
                throw new ArgumentException("The group " + roleName + " already exists.", "roleName");
            }
            Store.AddGroup(new Group(roleName));
        }

        /// <summary>Groups stay in the store; the store has no removal.</summary>
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            return false;
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            ChangeMembers(usernames, roleNames, (group, user) =>
            {
                if (!group.Users.Any(u => u.ID == user.ID))
                {
                    group.Users.Add(user);
                }
            });
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            ChangeMembers(usernames, roleNames, (group, user) => group.Users.RemoveEntity(user));
        }

        private static void ChangeMembers(string[] usernames, string[] roleNames, Action<IGroup, IUser> change)
        {
            List<IUser> users = usernames.Select(n => Store.GetUserByUserName(n) ?? throw new ArgumentException("No user named " + n + ".", "usernames")).ToList();
            foreach (string roleName in roleNames)
            {
                IGroup group = (IGroup)GetExistingGroup(roleName).Clone();
                foreach (IUser user in users)
                {
                    change(group, user);
                }
                Store.UpdateGroup(group);
            }
        }

        private static IGroup GetExistingGroup(string roleName)
        {
            IGroup group = Store.GetGroupByName(roleName);
            if (group == null)
            {
                throw new ArgumentException("No group named " + roleName + ".", "roleName");
            }
            return group;
        }

        private static IEnumerable<IGroup> AllGroups()
        {
            return EntityProviderHandler.Instance.GetEntities(typeof(IGroup)).Cast<IGroup>();
        }
    }
}
