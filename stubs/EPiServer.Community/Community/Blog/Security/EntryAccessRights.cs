// Stand-in for the host platform: the access rights on a blog entry.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Blog.Security
{
    [Serializable]
    public class EntryAccessRights : AccessRightsBase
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
