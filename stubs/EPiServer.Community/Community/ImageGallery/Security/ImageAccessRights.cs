// Stand-in for the host platform: the access rights on an image.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.ImageGallery.Security
{
    [Serializable]
    public class ImageAccessRights : AccessRightsBase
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
