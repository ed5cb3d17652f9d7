// Stand-in for the host platform: a URL string that may be relative.
using System;

namespace EPiServer
{
    public class Url
    {
        private readonly string _url;

        public Url(string url)
        {
            _url = url;
        }

        public Uri Uri
        {
            get { return new Uri(_url, UriKind.RelativeOrAbsolute); }
        }

        public override string ToString()
        {
            return _url;
        }
    }
}
