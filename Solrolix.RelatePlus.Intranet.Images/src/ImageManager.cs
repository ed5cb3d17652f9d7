using System;
using System.Collections.Generic;
using EPiServer.Common.Categories;
using EPiServer.Common;
using EPiServer.Community.Club;
using EPiServer;
using EPiServer.Community.ImageGallery;
using EPiServer.Community;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Images
{
    using EPiServer.Common.Modules;
    using EPiServer.Community.ImageGallery.Queries;

    /// <summary>
    /// Provides functionality for Images
    /// </summary>
    /// <example>
    /// Get an instance of the image manager.
    /// <code>ImageManager manager = ImageManager.Instance;</code>
    /// </example> 
    public class ImageManager
    {
        /// <summary>
        /// Created eagerly by the static initializer, so every caller shares one instance.
        /// </summary>
        private static ImageManager _instance = new ImageManager();

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static ImageManager Instance
        {
            get
            {
                return _instance;
            }
        }

        #region Events
        private static EPiServerCommonEventHandler _imageUploaded;
        /// <summary>
        /// Occurs when an image is uploaded
        /// </summary>
        /// <example>
        /// Subscribe to the ImageUploaded event
        /// <code>
        /// public class EventSubscriber
        /// {
        ///     private void ImageManager_ImageUploaded(object sender, EPiServerCommonEventArgs e)
        ///     {
        ///        // Do your code here to handle the event
        ///     }
        /// }
        /// </code>
        /// </example>
        public static event EPiServerCommonEventHandler ImageUploaded
        {
            // Lock-free add: combine against a snapshot and retry until no other thread changed
            // the field in between, so concurrent subscribers are never lost.
            add
            {
                EPiServerCommonEventHandler handler = _imageUploaded;
                EPiServerCommonEventHandler prev;
                do
                {
                    prev = handler;
                    EPiServerCommonEventHandler next = (EPiServerCommonEventHandler)Delegate.Combine(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _imageUploaded, next, prev);
                } while (handler != prev);
            }
            // The same compare-and-swap retry as add, so a concurrent add and remove cannot
            // overwrite each other.
            remove
            {
                EPiServerCommonEventHandler handler = _imageUploaded;
                EPiServerCommonEventHandler prev;
                do
                {
                    prev = handler;
                    EPiServerCommonEventHandler next = (EPiServerCommonEventHandler)Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _imageUploaded, next, prev);
                } while (handler != prev);
            }
        }
        #endregion

        /// <summary>
        /// Saves an uploaded image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="categories">The categories.</param>
        /// <param name="header">The header.</param>
        /// <param name="toImageGallery">To image gallery.</param>
        public void SaveUploadedImage(Image image, IEnumerable<ICategory> categories, string header, ImageGallery toImageGallery)
        {
            // Changes go to a clone so the caller's image object is left as it was.
            Image newImage = (Image)image.Clone();
            newImage.Header = header;

            // Remove existing categories of the image and replace those with the selected ones (if any)
            if (categories != null)
            {
                // Categories are replaced only when a list is given; passing null keeps the
                // existing categories, while an empty list removes them all.
                newImage.Categories.Replace(CategoryUtility.GetImageCategories(newImage), categories);
            }
            // Saving always publishes the image, whatever status it had before.
            newImage.Status = EntityStatus.Published;

            // A null gallery leaves the image in its current gallery.
            if (toImageGallery != null)
            {
                newImage.ImageGallery = toImageGallery;
            }

            // Update the (published) image
            ImageGalleryHandler.Instance.UpdateImage(newImage);

            // Raise the ImageUploaded event
            EPiServerCommonEventHandler imageUploaded = _imageUploaded;
            if (imageUploaded != null)
            {
                // The handler is read once, so a subscriber removed on another thread between the
                // null check and this call may still be run, but the call never meets a null.
                imageUploaded("SaveUploadedImage", new EPiServerCommonEventArgs(newImage.UniqueID.ToString(), "ImageUploaded", newImage));
            }
        }
    }
}
