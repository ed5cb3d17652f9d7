// Stand-in for the host platform: the access rights on a forum reply.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Forum.Security
{
    [Serializable]
    public class ReplyAccessRights : AccessRightsBase
    {
        public bool Remove
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
