// Stand-in for the host platform: a URL split into its path and an editable query collection.
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;

namespace EPiServer
{
    public class UrlBuilder
    {
        private readonly NameValueCollection _query = new NameValueCollection();

        /// <summary>
        /// This stub keeps the scheme, host and port inside Path, whereas the library's UrlBuilder,
        /// like System.UriBuilder, gives them as separate properties.
        /// </summary>
        public UrlBuilder(string url)
        {
            url = url ?? string.Empty;
            int hash = url.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = url.Substring(hash);
                url = url.Substring(0, hash);
            }
            int question = url.IndexOf('?');
            Path = question >= 0 ? url.Substring(0, question) : url;
            if (question >= 0)
            {
                _query.Add(HttpUtility.ParseQueryString(url.Substring(question + 1)));
            }
        }

        /// <summary>Everything before the query string (scheme, host and path as given).</summary>
        internal string Path { get; set; }

        internal string Fragment { get; set; }

        public NameValueCollection QueryCollection
        {
            get { return _query; }
        }

        public Uri Uri
        {
            get { return new Uri(ToString(), UriKind.RelativeOrAbsolute); }
        }

        /// <summary>Sets each key of the collection, replacing values already there.</summary>
        public void MergeQueryCollection(NameValueCollection collection)
        {
            foreach (string key in collection.AllKeys)
            {
                _query[key] = collection[key];
            }
        }

        public override string ToString()
        {
            var url = new StringBuilder(Path);
            string separator = "?";
            foreach (string key in _query.AllKeys)
            {
                foreach (string value in _query.GetValues(key) ?? new string[0])
                {
                    url.Append(separator);
                    if (key != null)
                    {
                        url.Append(HttpUtility.UrlEncode(key)).Append('=');
                    }
                    url.Append(HttpUtility.UrlEncode(value));
                    separator = "&";
                }
            }
            return url.Append(Fragment).ToString();
        }
    }
}
