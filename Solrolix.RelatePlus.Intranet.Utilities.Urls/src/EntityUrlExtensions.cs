/*
 * Extension that asks the platform's registered URI provider for an entity's URI and returns it as
 * a string, or null when no URI is produced.
 */
using System;
using EPiServer.Common;
using EPiServer.Common.Uri;
using EPiServer.Common.Security;

namespace Solrolix.RelatePlus.Intranet.Utilities.Urls
{
    public static class EntityUrlExtensions
    {
        public static string GetUrl(this IEntity entity)
        {
            Uri uri = UriProviderHandler.Instance.GetUriProvider().GetUri(entity);

            if (uri != null)
            {
                return uri.ToString();
            }

            return null;
        }
    }
}
