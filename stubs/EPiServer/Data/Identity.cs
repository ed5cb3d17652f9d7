// Stand-in for the host platform: the identity of a stored data object.
using System;

namespace EPiServer.Data
{
    public class Identity
    {
        private Identity(Guid externalId)
        {
            ExternalId = externalId;
        }

        public Guid ExternalId { get; private set; }

        public static Identity NewIdentity(Guid externalId)
        {
            return new Identity(externalId);
        }

        public override bool Equals(object obj)
        {
            var other = obj as Identity;
            return other != null && other.ExternalId == ExternalId;
        }

        public override int GetHashCode()
        {
            return ExternalId.GetHashCode();
        }

        public override string ToString()
        {
            return ExternalId.ToString();
        }
    }
}
