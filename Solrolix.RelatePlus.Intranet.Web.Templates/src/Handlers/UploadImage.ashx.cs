using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Security;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community;
using EPiServer.Community.ImageGallery;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Handlers
{
    // Uploads an image to the temporary image gallery of a user
    public class UploadImage : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // Get user from session token and set it as current user
            SetCurrentUser(context);

            // CurrentUser is read after SetCurrentUser, so it reflects the identity taken from the
            // posted ticket, if there was one.
            var currentUser = CommunitySystem.CurrentContext.DefaultSecurity.CurrentUser;
            if (currentUser == null)
            {
                // Not logged in
                throw new AccessDeniedException("Not logged in");
            }

            // Uploads always go into the user's temporary gallery, not a final one; the image
            // stays awaiting activation until a later step handles it.
            var uploadGallery = ImageUtility.GetTemporaryUploadImageGallery(currentUser);

            // Check if file is valid image file
            var postedFile = context.Request.Files["Filedata"];

            if (!ValidateImageFile(postedFile))
            {
                throw new Exception("Invalid file");
            }

            // Create image in upload gallery
            var fileStream = postedFile.InputStream;
            string fileName = postedFile.FileName;
            // The file name is the one supplied by the client; the description is null and the
            // author is the current user.
            var image = new Image(uploadGallery, fileName, null, new UserAuthor(currentUser), fileStream);
            image.Status = EPiServer.Common.EntityStatus.AwaitingActivation;
            ImageGalleryHandler.Instance.AddImage(image);

            context.Response.ContentType = "text/plain";
            context.Response.Write("OK");
        }

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public ISettings Settings
        {
            // Settings are fetched again on every access, so ValidateImageFile reads them twice
            // per request.
            get { return SettingsProviderFactory.GetSettingsProvider().GetSettings(); }
        }
        
        /// <summary>
        /// Sets the current user to the context.
        /// </summary>
        /// <param name="context">The context.</param>
        private void SetCurrentUser(HttpContext context)
        {
            // Because Flash player is kinda buggy (reports http error 500?!), the default forms authentication will not work, so we pass the user session token through a http post field instead of using from the request cookies.
            string sessionString = context.Request.Form["userSessionString"];
            // Any missing, undecryptable or expired token leaves context.User as it was, with no
            // error raised, and the caller then decides based on CurrentUser.
            if (string.IsNullOrEmpty(sessionString))
            {
                return;
            }

            FormsAuthenticationTicket ticket;
            try
            {
                ticket = FormsAuthentication.Decrypt(sessionString);
            }
            catch (ArgumentException)
            {
                return;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return;
            }

            if (ticket == null || ticket.Expired)
            {
                return;
            }

            // The principal is built with no roles, only the identity from the ticket.
            context.User = new GenericPrincipal(new FormsIdentity(ticket), null);
        }

        /// <summary>
        /// Validates the image file.
        /// </summary>
        /// <param name="postedFile">The posted file.</param>
        /// <returns>True if file is a valid image file, otherwise false.</returns>
        private bool ValidateImageFile(HttpPostedFile postedFile)
        {
            if (postedFile == null)
            {
                return false;
            }

            // Check max file size
            double megabytes = postedFile.ContentLength / 1048576d;
            if (megabytes > Settings.ImageMaxSizeMB)
            {
                return false;
            }

            // Check extention validity
            string fileExtension = Path.GetExtension(postedFile.FileName).ToLower();
            // The leading dot is removed, so ".JPG" becomes "jpg"; a file with no extension stays
            // "" and matches only when the setting contains an empty entry.
            if (fileExtension.Length > 1)
            {
                fileExtension = fileExtension.Remove(0, 1);
            }

            // The extension list is split on commas, and each entry is trimmed and lowered like the
            // file's extension, so "jpg, PNG" allows "png".
            string[] allowedFileExtentions = Settings.ImageAllowedExtensions.Split(',').Select(extension => extension.Trim().ToLower()).ToArray();
            if (!allowedFileExtentions.Contains(fileExtension))
            {
                return false;
            }

            // Check if image has content
            if (postedFile.InputStream.Length < 1)
            {
                return false;
            }
            
            return true;
        }

        public bool IsReusable
        {
            get
            {
                // Not reusable, so each request gets a new handler instance.
                return false;
            }
        }
    }
}
