// Stand-in for the host platform: image files and thumbnails on disk under the site's App_Data.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;

namespace EPiServer.Community.ImageGallery
{
    internal static class ImageFiles
    {
        private const string VirtualRoot = "~/App_Data/ImageGallery/";
        private const string ThumbnailFolder = "Thumbnails";
        private static readonly string[] _extensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png" };
        private static readonly object _lock = new object();

        private static string Root
        {
            get
            {
                return HostingEnvironment.IsHosted
                    ? HostingEnvironment.MapPath(VirtualRoot)
                    : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "ImageGallery");
            }
        }

        /// <summary>Writes the image's content to its file and sets OriginalAbsolutePath.</summary>
        public static void SaveOriginal(Image image)
        {
            byte[] content = image.Content ?? new byte[0];
            Directory.CreateDirectory(Root);
            string path = Path.Combine(Root, image.UniqueID.ToString("N") + Extension(image.Header, content));
            File.WriteAllBytes(path, content);
            image.OriginalAbsolutePath = path;
            image.Content = null;
        }

        /// <summary>Deletes the original and every thumbnail made of it.</summary>
        public static void Delete(Image image)
        {
            if (image.OriginalAbsolutePath != null && File.Exists(image.OriginalAbsolutePath))
            {
                File.Delete(image.OriginalAbsolutePath);
            }
            string folder = Path.Combine(Root, ThumbnailFolder);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, image.UniqueID.ToString("N") + "_*"))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>The thumbnail file of that size and format, made on first request.</summary>
        public static Thumbnail GetThumbnail(Image image, int width, int height, ThumbnailFormat format)
        {
            bool jpeg = IsJpeg(image.OriginalAbsolutePath);
            string fileName = string.Format("{0:N}_{1}x{2}_{3}{4}", image.UniqueID, width, height, (int)format, jpeg ? ".jpg" : ".png");
            string folder = Path.Combine(Root, ThumbnailFolder);
            string path = Path.Combine(folder, fileName);
            lock (_lock)
            {
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(folder);
                    Resize(image.OriginalAbsolutePath, path, width, height, format, jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
                }
            }
            string virtualPath = VirtualRoot + ThumbnailFolder + "/" + fileName;
            string url = HostingEnvironment.IsHosted ? VirtualPathUtility.ToAbsolute(virtualPath) : virtualPath.Substring(1);
            return new Thumbnail(image, width, height, format, url);
        }

        private static void Resize(string sourcePath, string targetPath, int width, int height, ThumbnailFormat format, ImageFormat fileFormat)
        {
            using (System.Drawing.Image source = System.Drawing.Image.FromFile(sourcePath))
            {
                double sourceWidth = source.Width;
                double sourceHeight = source.Height;
                double widthScale = width > 0 ? width / sourceWidth : (height > 0 ? height / sourceHeight : 1);
                double heightScale = height > 0 ? height / sourceHeight : widthScale;
                RectangleF sourceArea = new RectangleF(0, 0, source.Width, source.Height);
                double scale;
                Size size;
                switch (format)
                {
                    case ThumbnailFormat.ScaleToFill:
                        size = new Size(Pixels(sourceWidth * widthScale), Pixels(sourceHeight * heightScale));
                        break;
                    case ThumbnailFormat.ReduceAndCrop:
                    case ThumbnailFormat.Pointy_Crop:
                        scale = Math.Max(widthScale, heightScale);
                        size = new Size(Pixels(sourceWidth * widthScale), Pixels(sourceHeight * heightScale));
                        float cropWidth = (float)(size.Width / scale);
                        float cropHeight = (float)(size.Height / scale);
                        float top = format == ThumbnailFormat.Pointy_Crop ? 0 : (source.Height - cropHeight) / 2;
                        sourceArea = new RectangleF((source.Width - cropWidth) / 2, top, cropWidth, cropHeight);
                        break;
                    default:
                        scale = Math.Min(widthScale, heightScale);
                        if (format == ThumbnailFormat.MaxWidthMaxHeight)
                        {
                            scale = Math.Min(scale, 1);
                        }
                        size = new Size(Pixels(sourceWidth * scale), Pixels(sourceHeight * scale));
                        break;
                }
                using (Bitmap target = new Bitmap(size.Width, size.Height))
                using (Graphics graphics = Graphics.FromImage(target))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(source, new RectangleF(0, 0, size.Width, size.Height), sourceArea, GraphicsUnit.Pixel);
                    target.Save(targetPath, fileFormat);
                }
            }
        }

        private static int Pixels(double value)
        {
            return Math.Max(1, (int)Math.Round(value));
        }

        /// <summary>The extension of the name when it is an image type, else one from the content's signature.</summary>
        private static string Extension(string name, byte[] content)
        {
            string extension = (Path.GetExtension(name ?? string.Empty) ?? string.Empty).ToLowerInvariant();
            if (_extensions.Contains(extension))
            {
                return extension;
            }
            if (StartsWith(content, 0x89, 0x50, 0x4E, 0x47))
            {
                return ".png";
            }
            if (StartsWith(content, 0x47, 0x49, 0x46))
            {
                return ".gif";
            }
            if (StartsWith(content, 0x42, 0x4D))
            {
                return ".bmp";
            }
            return ".jpg";
        }

        private static bool StartsWith(byte[] content, params byte[] signature)
        {
            return content.Length >= signature.Length && signature.Select((b, i) => content[i] == b).All(same => same);
        }

        private static bool IsJpeg(string path)
        {
            string extension = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            return extension == ".jpg" || extension == ".jpeg";
        }
    }
}
