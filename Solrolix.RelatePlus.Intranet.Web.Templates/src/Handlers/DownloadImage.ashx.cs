/*
 * Streams an image-gallery picture back as the HTTP response, or a resized thumbnail of it when
 * the width, height and thumbnailFormat query values all parse. Validate runs first: it reads the
 * image id from the query string, checks that the image exists and that the current user may view
 * it, and sets status 400, 404 or 401 when a check fails. ProcessRequest then reads the id again
 * and picks either the thumbnail's mapped disk path or the original absolute path. It returns 404
 * when that file is missing, otherwise copies the file out in 4096-byte chunks and sets a content
 * type from the extension.
 */
using System;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using System.IO;
using System.Web;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Handlers
{
    public class DownloadImage : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // When Validate returns false it has already set the status code, so the handler only
            // stops here.
            if (!Validate(context))
            {
                return;
            }

            var selectedEntitiesHelper = new SelectedEntitiesHelper();
            int imageId;
            if (!selectedEntitiesHelper.TryGetEntityIDFromQueryString(typeof(Image), out imageId))
            {
                return;
            }

            Image image = ImageGalleryHandler.Instance.GetImage(imageId);
            // The result is null unless all three thumbnail query values parse, and in that case
            // the original file is sent.
            Thumbnail thumbnail = GetThumbnail(image, context);
            string filePath = image.OriginalAbsolutePath;
            if (thumbnail != null)
            {
                filePath = context.Server.MapPath(thumbnail.Url);
            }

            // A thumbnail URL that maps to no file on disk, or a missing original, ends with 404
            // and no body.
            if (!File.Exists(filePath))
            {
                context.Response.StatusCode = 404;
                return;
            }

            FileStream source = File.OpenRead(filePath);
            try
            {
                CopyStream(source, context.Response.OutputStream, 4096);
            }
            finally
            {
                // Closing in finally releases the file handle even when writing to the response
                // throws.
                source.Close();
            }
            string contentType = GetContentType(filePath);
            if (!String.IsNullOrEmpty(contentType))
            {
                context.Response.ContentType = contentType;
            }
        }
        
        private Thumbnail GetThumbnail(Image image, HttpContext context)
        {
            int width;
            // A missing or non-numeric width or height returns null, so the original image is
            // served instead.
            if (!int.TryParse(context.Request.QueryString["width"], out width))
            {
                return null;
            }
 
            int height;
            if (!int.TryParse(context.Request.QueryString["height"], out height))
            {
                return null;
            }

            string thumbnailFormatString = context.Request.QueryString["thumbnailFormat"];
            ThumbnailFormat thumbnailFormat;
            // The format must be given as the enum's numeric value, such as "1"; a member name
            // fails to parse and also falls back to the original.
            if (!this.EnumTryParse<ThumbnailFormat>(thumbnailFormatString, out thumbnailFormat))
            {
                return null;
            }

            return ImageGalleryHandler.Instance.GetThumbnail(image, width, height, thumbnailFormat);
        }

        private bool Validate(HttpContext context)
        {
            var selectedEntitiesHelper = new SelectedEntitiesHelper();
            int imageId;
            if (!selectedEntitiesHelper.TryGetEntityIDFromQueryString(typeof(Image), out imageId))
            {
                context.Response.StatusCode = 400;
                return false;
            }

            Image image = ImageGalleryHandler.Instance.GetImage(imageId);
            if (image == null)
            {
                context.Response.StatusCode = 404;
                return false;
            }

            IUser currentUser = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
            if (!SecurityManager.Instance.CanViewImage(currentUser, image))
            {
                context.Response.StatusCode = 401;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only integer strings are accepted, and only when they equal a defined member of T. On
        /// failure returnValue stays default(T). The cast through object unboxes the int as T,
        /// which requires T's underlying type to be int.
        /// </summary>
        public bool EnumTryParse<T>(string valueToParse, out T returnValue)
        {
            returnValue = default(T);

            int intValue;
            if (int.TryParse(valueToParse, out intValue))
            {
                if (Enum.IsDefined(typeof(T), intValue))
                {
                    returnValue = (T)(object)intValue;
                    return true;
                }
            }

            return false;
        }

        private void CopyStream(Stream origin, Stream destination, int bufferSize)
        {
            int count;
            var buffer = new byte[bufferSize];
            // Read returns 0 only at end of stream, and each pass writes just count bytes, so the
            // final partial buffer adds no padding.
            while ((count = origin.Read(buffer, 0, buffer.Length)) != 0)
            {
                destination.Write(buffer, 0, count);
            }
        }

        private string GetContentType(string path)
        {
            // GetExtension keeps the dot and the original case, so "photo.JPG" gives ".JPG", which
            // falls to default; the empty result leaves the response content type unchanged.
            switch (Path.GetExtension(path))
            {
                case ".bmp":
                    return "Image/bmp";
                case ".gif":
                    return "Image/gif";
                case ".jpg":
                    return "Image/jpeg";
                case ".jpeg":
                    return "Image/jpeg";
                case ".png":
                    return "Image/png";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }
    }
}
