// Stand-in for the host platform: feed helpers.
using EPiServer.Common.Uri;

namespace EPiServer.Common.Syndication
{
    public class SyndicationHandler
    {
        private static readonly SyndicationHandler _instance = new SyndicationHandler();

        public static SyndicationHandler Instance
        {
            get { return _instance; }
        }

        /// <summary>The absolute URI of the entity's page from the URI provider; null when it has none.</summary>
        public System.Uri GetViewModeUri(IEntity entity)
        {
            UriProvider provider = UriProviderHandler.Instance.GetUriProvider();
            System.Uri uri = provider == null || entity == null ? null : provider.GetUri(entity);
            return uri == null || uri.IsAbsoluteUri ? uri : new System.Uri(provider.BaseUri, uri);
        }
    }
}
