// Stand-in for the host platform: the access rights on a forum topic.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Forum.Security
{
    [Serializable]
    public class TopicAccessRights : AccessRightsBase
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

        public bool ReplyToTopic
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
