// Stand-in for the host platform: the store of image galleries and images, and their thumbnails.
using System;
using System.Collections.Generic;
using System.Linq;
using EPiServer.Common;
using EPiServer.Common.Data;
using EPiServer.Common.Security;
using EPiServer.Common.Sorting;

namespace EPiServer.Community.ImageGallery
{
    public class ImageGalleryHandler : FrameworkFactoryBase
    {
        private static readonly ImageGalleryHandler _instance = new ImageGalleryHandler();
        private readonly EntityStore<ImageGallery> _galleries = new EntityStore<ImageGallery>();
        private readonly EntityStore<Image> _images = new EntityStore<Image>();

        public static ImageGalleryHandler Instance
        {
            get { return _instance; }
        }

        public event EPiServerCommonEventHandler ImageAdded;

        public event EPiServerCommonEventHandler ImageUpdated;

        public event EPiServerCommonEventHandler ImageRemoved;

        public ImageGallery AddImageGallery(ImageGallery gallery)
        {
            _galleries.Add(gallery);
            OnEntityAdded(gallery);
            return gallery;
        }

        public ImageGallery GetImageGallery(int id)
        {
            return _galleries.Get(id);
        }

        /// <summary>Stores the image and writes its file.</summary>
        public Image AddImage(Image image)
        {
            Store(image);
            HandlerEvents.Raise(ImageAdded, this, "ImageAdded", image);
            OnEntityAdded(image);
            return image;
        }

        public Image GetImage(int id)
        {
            return _images.Get(id);
        }

        public void UpdateImage(Image image)
        {
            _images.Update(image);
            HandlerEvents.Raise(ImageUpdated, this, "ImageUpdated", image);
            OnEntityUpdated(image);
        }

        /// <summary>Removes the image and deletes its file and thumbnails.</summary>
        public void RemoveImage(Image image)
        {
            Image stored = _images.Get(image.ID) ?? image;
            _images.Remove(image);
            ImageFiles.Delete(stored);
            HandlerEvents.Raise(ImageRemoved, this, "ImageRemoved", image);
            OnEntityRemoved(image);
        }

        /// <summary>The images of the galleries with the status, oldest first unless a sort order says otherwise.</summary>
        public ImageCollection GetImages(ImageGalleryCollection galleries, int page, int pageSize, EntityStatus status, params ImageSortOrder[] sortOrder)
        {
            HashSet<int> galleryIds = new HashSet<int>((galleries ?? new ImageGalleryCollection()).Where(g => g != null).Select(g => g.ID));
            ImageSortOrder order = (sortOrder ?? new ImageSortOrder[0]).FirstOrDefault(o => o != null);
            IEnumerable<Image> images = _images.All.Where(i => i.ImageGallery != null && galleryIds.Contains(i.ImageGallery.ID) && i.Status.Matches(status));
            images = order != null && order.Direction == SortingDirection.Descending
                ? images.OrderByDescending(i => i.Created).ThenByDescending(i => i.ID)
                : images.OrderBy(i => i.Created).ThenBy(i => i.ID);
            int totalItems;
            ImageCollection result = new ImageCollection();
            result.AddRange(EntityStore.Page(images, page, pageSize, out totalItems));
            return result;
        }

        public Thumbnail GetThumbnail(Image image, int width, int height)
        {
            return GetThumbnail(image, width, height, ThumbnailFormat.Proportional);
        }

        /// <summary>Throws when the image has no readable file.</summary>
        public Thumbnail GetThumbnail(Image image, int width, int height, ThumbnailFormat format)
        {
            EntityValidator.ValidateIsCommittedEntity(image, "image");
            return ImageFiles.GetThumbnail(image, width, height, format);
        }

        /// <summary>Stores an image that belongs to another entity (a club logo), without the ImageAdded event.</summary>
        internal Image AddOwnedImage(Image image, IEntity owner, string context)
        {
            image.OwnedBy.Entity = owner;
            image.OwnedBy.Context = context;
            Store(image);
            OnEntityAdded(image);
            return image;
        }

        internal int CountImages(ImageGallery gallery)
        {
            return _images.All.Count(i => i.ImageGallery != null && i.ImageGallery.ID == gallery.ID);
        }

        /// <summary>The newest image the owner owns in the context; null when none.</summary>
        internal Image GetOwnedImage(IEntity owner, string context)
        {
            return _images.All
                .Where(i => i.OwnedBy.Context == context && EntityEqualityComparer.AreSame(i.OwnedBy.Entity, owner))
                .OrderByDescending(i => i.ID)
                .FirstOrDefault();
        }

        private void Store(Image image)
        {
            image.Created = DateTime.Now;
            _images.Add(image);
            ImageFiles.SaveOriginal(image);
        }
    }
}
