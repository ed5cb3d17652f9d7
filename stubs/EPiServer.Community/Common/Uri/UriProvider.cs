// Stand-in for the host platform: base of the class that gives entities their page URIs.
using System.Web;

namespace EPiServer.Common.Uri
{
    public abstract class UriProvider
    {
        private static System.Uri _lastBaseUri = new System.Uri("http://localhost/");

        /// <summary>The site root of the current request (the last one seen outside a request).</summary>
        public System.Uri BaseUri
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context != null)
                {
                    HttpRequest request = context.Request;
                    _lastBaseUri = new System.Uri(request.Url.GetLeftPart(System.UriPartial.Authority) + request.ApplicationPath.TrimEnd('/') + "/");
                }
                return _lastBaseUri;
            }
        }

        /// <summary>The URI of the entity's page, or null when the provider has none.</summary>
        public abstract System.Uri GetUri(object obj);
    }
}
