/*
 * Extension that exposes ImageUrlUtility.GetProfileImageUrl on IUser and returns the portrait
 * thumbnail URL or a default image URL for the size.
 */
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public static class UserUrlExtenstions
    {
        public static string GetProfileImageUrl(this IUser user, System.Drawing.Size size)
        {
            return ImageUrlUtility.GetProfileImageUrl(user, size);
        }
    }
}
