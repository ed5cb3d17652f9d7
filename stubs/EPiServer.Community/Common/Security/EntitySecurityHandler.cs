// Stand-in for the host platform: the store of access rights per entity and user or group.
using System.Collections.Generic;
using System.Linq;
using EPiServer.Community;

namespace EPiServer.Common.Security
{
    /// <summary>
    /// One set of rights per entity and principal; SetAccessRights replaces it. A user is granted
    /// a right held by the user or by one of the user's groups.
    /// </summary>
    public class EntitySecurityHandler
    {
        private static readonly EntitySecurityHandler _instance = new EntitySecurityHandler();
        private readonly Dictionary<string, Dictionary<string, AccessRightsBase>> _rights = new Dictionary<string, Dictionary<string, AccessRightsBase>>();
        private readonly object _lock = new object();

        public static EntitySecurityHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>The group's rights on the entity; an empty set when none are stored.</summary>
        public IAccessRights GetAccessRights(ISecurableEntity entity, IGroup group)
        {
            AccessRightsBase rights = entity == null || group == null ? null : Find(entity, PrincipalKey(group));
            return rights != null ? rights.Merge(null) : new FrameworkEntityAccessRights();
        }

        public void SetAccessRights(ISecurableEntity entity, IUser user, IAccessRights rights)
        {
            Store(entity, user, rights);
        }

        public void SetAccessRights(ISecurableEntity entity, IGroup group, IAccessRights rights)
        {
            Store(entity, group, rights);
        }

        /// <summary>False for a null entity, or a null (anonymous) user, unless no right is asked.</summary>
        public bool CheckAccess(ISecurableEntity entity, IUser user, IAccessRights rights)
        {
            List<IEntity> principals = new List<IEntity>();
            if (user != null)
            {
                principals.Add(user);
                principals.AddRange(user.Groups);
            }
            return IsGranted(entity, principals, rights);
        }

        public bool CheckAccess(ISecurableEntity entity, IGroup group, IAccessRights rights)
        {
            return IsGranted(entity, group == null ? new IEntity[0] : new IEntity[] { group }, rights);
        }

        /// <summary>Every user or group holding rights on the entity, with those rights.</summary>
        internal IEnumerable<KeyValuePair<IEntity, IAccessRights>> GetAccessRightsEntries(ISecurableEntity entity)
        {
            List<KeyValuePair<string, AccessRightsBase>> entries;
            lock (_lock)
            {
                Dictionary<string, AccessRightsBase> byPrincipal;
                entries = _rights.TryGetValue(EntityKey(entity), out byPrincipal) ? byPrincipal.ToList() : new List<KeyValuePair<string, AccessRightsBase>>();
            }
            CommunitySecurity security = CommunitySystem.CurrentContext.DefaultSecurity;
            foreach (KeyValuePair<string, AccessRightsBase> entry in entries)
            {
                int id = int.Parse(entry.Key.Substring(1));
                IEntity principal = entry.Key[0] == 'U' ? (IEntity)security.GetUser(id) : security.GetGroup(id);
                if (principal != null)
                {
                    yield return new KeyValuePair<IEntity, IAccessRights>(principal, entry.Value.Merge(null));
                }
            }
        }

        private bool IsGranted(ISecurableEntity entity, IEnumerable<IEntity> principals, IAccessRights requested)
        {
            HashSet<string> granted = new HashSet<string>();
            if (entity != null)
            {
                foreach (IEntity principal in principals)
                {
                    AccessRightsBase rights = Find(entity, PrincipalKey(principal));
                    if (rights != null)
                    {
                        granted.UnionWith(rights.Granted);
                    }
                }
            }
            AccessRightsBase asked = requested as AccessRightsBase;
            return asked == null || asked.Granted.All(granted.Contains);
        }

        private AccessRightsBase Find(IEntity entity, string principalKey)
        {
            lock (_lock)
            {
                Dictionary<string, AccessRightsBase> byPrincipal;
                AccessRightsBase rights;
                return _rights.TryGetValue(EntityKey(entity), out byPrincipal) && byPrincipal.TryGetValue(principalKey, out rights) ? rights : null;
            }
        }

        private void Store(ISecurableEntity entity, IEntity principal, IAccessRights rights)
        {
            EntityValidator.ValidateIsNotNull(entity, "entity");
            EntityValidator.ValidateIsNotNull(principal, "principal");
            AccessRightsBase copy = rights == null ? new FrameworkEntityAccessRights() : (AccessRightsBase)rights.Merge(null);
            lock (_lock)
            {
                Dictionary<string, AccessRightsBase> byPrincipal;
                if (!_rights.TryGetValue(EntityKey(entity), out byPrincipal))
                {
                    byPrincipal = new Dictionary<string, AccessRightsBase>();
                    _rights[EntityKey(entity)] = byPrincipal;
                }
                byPrincipal[PrincipalKey(principal)] = copy;
            }
        }

        private static string EntityKey(IEntity entity)
        {
            return entity.GetType().FullName + "|" + entity.ID;
        }

        private static string PrincipalKey(IEntity principal)
        {
            return (principal is IGroup ? "G" : "U") + principal.ID;
        }
    }
}
