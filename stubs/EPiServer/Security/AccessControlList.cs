// Stand-in for the host platform: the access entries of a page or folder, checked against a principal.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace EPiServer.Security
{
    public class AccessControlList : IEnumerable<KeyValuePair<string, AccessControlEntry>>
    {
        private readonly Dictionary<string, AccessControlEntry> _entries = new Dictionary<string, AccessControlEntry>(StringComparer.OrdinalIgnoreCase);
        private readonly Action<AccessControlList> _store;

        public AccessControlList()
        {
        }

        /// <summary>The store is called by Save with the list to keep.</summary>
        public AccessControlList(Action<AccessControlList> store)
        {
            _store = store;
        }

        public void Add(AccessControlEntry entry)
        {
            _entries[entry.Name] = entry;
        }

        public void Clear()
        {
            _entries.Clear();
        }

        public void Save()
        {
            if (_store != null)
            {
                _store(this);
            }
        }

        public AccessControlList CreateWritableClone()
        {
            return Copy(_store);
        }

        internal AccessControlList Copy(Action<AccessControlList> store)
        {
            var clone = new AccessControlList(store);
            foreach (var entry in _entries.Values)
            {
                clone.Add(entry);
            }
            return clone;
        }

        /// <summary>Everything the principal's user entry and role entries grant together.</summary>
        internal AccessLevel GetAccessLevel(IPrincipal principal)
        {
            var access = AccessLevel.NoAccess;
            foreach (var entry in _entries.Values.Where(e => Matches(e, principal)))
            {
                access |= entry.Access;
            }
            return access;
        }

        public bool QueryDistinctAccess(IPrincipal principal, AccessLevel access)
        {
            return (GetAccessLevel(principal) & access) == access;
        }

        public IEnumerator<KeyValuePair<string, AccessControlEntry>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private static bool Matches(AccessControlEntry entry, IPrincipal principal)
        {
            bool authenticated = principal != null && principal.Identity != null && principal.Identity.IsAuthenticated;
            if (entry.EntityType == SecurityEntityType.User)
            {
                return authenticated && string.Equals(entry.Name, principal.Identity.Name, StringComparison.OrdinalIgnoreCase);
            }
            // The three role names are hard-coded here, while on the platform they are virtual
            // roles resolved by the configured virtual role providers; any other virtual role is
            // checked by this stub as an ordinary role through IsInRole.
            switch (entry.Name)
            {
                case PrincipalInfo.EveryoneRole:
                    return true;
                case PrincipalInfo.AuthenticatedRole:
                    return authenticated;
                case PrincipalInfo.AnonymousRole:
                    return !authenticated;
                default:
                    return principal != null && principal.IsInRole(entry.Name);
            }
        }
    }
}
