// Stand-in for the host platform: the access rights on a blog.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.Blog.Security
{
    [Serializable]
    public class BlogAccessRights : AccessRightsBase
    {
        public bool Read
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool CreateEntry
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
