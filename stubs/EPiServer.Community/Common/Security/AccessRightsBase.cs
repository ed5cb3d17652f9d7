// Stand-in for the host platform: base of the access rights classes, a set of named rights.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace EPiServer.Common.Security
{
    /// <summary>
    /// Each bool property of a subclass is one named right (get with GetRight(), set with
    /// SetRight(value)). Rights of the same name mean the same across the subclasses.
    /// </summary>
    public abstract class AccessRightsBase : IAccessRights
    {
        private HashSet<string> _granted = new HashSet<string>();

        internal IEnumerable<string> Granted
        {
            get { return _granted; }
        }

        internal bool Grants(string right)
        {
            return _granted.Contains(right);
        }

        protected bool GetRight([CallerMemberName] string right = null)
        {
            return _granted.Contains(right);
        }

        protected void SetRight(bool value, [CallerMemberName] string right = null)
        {
            if (value)
            {
                _granted.Add(right);
            }
            else
            {
                _granted.Remove(right);
            }
        }

        public IAccessRights Merge(IAccessRights rights)
        {
            AccessRightsBase merged = (AccessRightsBase)MemberwiseClone();
            merged._granted = new HashSet<string>(_granted);
            AccessRightsBase other = rights as AccessRightsBase;
            if (other != null)
            {
                merged._granted.UnionWith(other._granted);
            }
            return merged;
        }
    }
}
