// Stand-in for the host platform: the access rights on a club.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Club.Security
{
    [Serializable]
    public class ClubAccessRights : AccessRightsBase
    {
        public bool Read
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Modify
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Remove
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
