/*
 * Builds image URLs for club logos, user portraits and thumbnails. When no published image is
 * available or thumbnail creation fails, it falls back to fixed default image paths keyed by size.
 * Thumbnail download URLs combine the configured download address with the parent entity's ID,
 * under the parameter name that SelectedEntitiesHelper supplies. Settings are loaded lazily and
 * cached in a static field.
 */
using System;
using EPiServer;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using EPiServer.Community.MyPage;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.ImageGallery;
using EPiServer.Community.Club;
using EPiServer.Common;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public static class ImageUrlUtility
    {
        static ISettings _settings;
        public static string GetClubImageUrl(Club club, System.Drawing.Size size)
        {
            // A null club, a missing logo or an unpublished logo goes straight to the default. Any
            // exception from thumbnail generation below also falls back to it, so callers get a
            // path rather than an exception.
            if (club == null || club.Logotype == null || club.Logotype.Status != EntityStatus.Published)
                return GetDefaultClubImageUrl(size);

            try
            {
                return ImageGalleryHandler.Instance.GetThumbnail(club.Logotype, size.Width, size.Height, ThumbnailFormat.Pointy_Crop).Url;
            }
            catch (Exception ex)
            {
                return GetDefaultClubImageUrl(size);
            }
        }

        public static string GetProfileImageUrl(IUser user, System.Drawing.Size size)
        {
            // The user's portrait is read from their MyPage, and the same published-status check
            // and fallback rules as for the club logo apply.
            MyPage myPage = MyPageHandler.Instance.GetMyPage(user);
            if (myPage == null || myPage.Portrait == null || myPage.Portrait.Status != EntityStatus.Published)
                return GetDefaultProfileImageUrl(size);
            try
            {
                return ImageGalleryHandler.Instance.GetThumbnail(myPage.Portrait, size.Width, size.Height, ThumbnailFormat.Pointy_Crop).Url;
            }
            catch (Exception ex)
            {
                return GetDefaultProfileImageUrl(size);
            }
        }

        private static string GetDefaultProfileImageUrl(System.Drawing.Size size)
        {
              // For a 40x40 size this yields /images/default/user_w40h40.png, so each requested
              // size needs its own default file.
              return String.Format("/images/default/user_w{0}h{1}.png",
                  size.Width.ToString(),
                  size.Height.ToString());
        }

        private static string GetDefaultClubImageUrl(System.Drawing.Size size)
        {
            return String.Format("/images/default/club_w{0}h{1}.png",
                size.Width.ToString(),
                size.Height.ToString());
        }

        public static string GetThumbnailUrl(Thumbnail thumbnail)
        {
            SelectedEntitiesHelper helper = new SelectedEntitiesHelper();
            
            // The parent's parameter name comes from its exact runtime type. For example, an Image
            // parent with ID 12 at 100x80 adds image=12, width=100 and height=80, plus the format
            // enum as its integer value.
            UrlBuilder ub = new UrlBuilder(Settings.DownloadImageUrl)
            {
                QueryCollection = 
                {
                    { helper.GetQueryStringParam(thumbnail.Parent.GetType()), thumbnail.Parent.ID.ToString() },
                    { "width", thumbnail.Width.ToString() },
                    { "height", thumbnail.Height.ToString() },
                    { "thumbnailformat", ((int)thumbnail.Format).ToString() },
                }
            };

            return ub.ToString();
        }
        

        public static ISettings Settings
        {
            get
            {
                if (_settings == null)
                {
                    _settings = SettingsProviderFactory.GetSettingsProvider().GetSettings(false);
                }
                return _settings;
            }
        }

        public static string GetGenericIntranetImage(System.Drawing.Size size)
        {
            return string.Format("/images/default/GenericIntranetImage_w{0}h{1}.png", size.Width.ToString(), size.Height.ToString());
        }
    }
}
