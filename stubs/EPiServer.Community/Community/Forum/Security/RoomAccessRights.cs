// Stand-in for the host platform: the access rights on a forum room.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Forum.Security
{
    [Serializable]
    public class RoomAccessRights : AccessRightsBase
    {
        public bool Read
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool CreateTopic
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
