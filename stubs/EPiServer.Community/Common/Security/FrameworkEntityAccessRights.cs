// Stand-in for the host platform: the generic access rights on an entity.
namespace EPiServer.Common.Security
{
    public class FrameworkEntityAccessRights : AccessRightsBase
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

        public bool Categorize
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Comment
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }
    }
}
