// Stand-in for the host platform: the access rights on an image gallery.
using System;
using EPiServer.Common.Security;

namespace EPiServer.Community.ImageGallery.Security
{
    [Serializable]
    public class ImageGalleryAccessRights : AccessRightsBase
    {
        public bool Read
        {
            get { return GetRight(); }
            set { SetRight(value); }
        }

        public bool Upload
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
