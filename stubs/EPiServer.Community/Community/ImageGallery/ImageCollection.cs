// Stand-in for the host platform: lists of images and of image galleries.
using System.Collections.Generic;

namespace EPiServer.Community.ImageGallery
{
    public class ImageCollection : List<Image>
    {
    }

    public class ImageGalleryCollection : List<ImageGallery>
    {
    }
}
