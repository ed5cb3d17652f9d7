/*
 * A cookie-keeping HTTP client for tests that drives ASP.NET Web Forms pages. Get fetches a page.
 * PostForm sends that page's hidden fields plus named fields, and Click adds a link button's
 * postback target to such a post. Send makes every request with one shared CookieContainer, so a
 * SignIn carries over to later calls. SiteResponse holds the status, Location, body and content
 * type.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class SiteResponse
    {
        public int Status { get; set; }

        public string Location { get; set; }

        public string Body { get; set; }

        public string ContentType { get; set; }
    }

    /// <summary>
    /// A browser for the running site: keeps its cookies, does not follow redirects, and posts forms
    /// with the page's hidden fields (__VIEWSTATE, __EVENTVALIDATION, ...).
    /// </summary>
    public class SiteClient
    {
        private readonly CookieContainer _cookies = new CookieContainer();
        private readonly string _baseUrl;

        public SiteClient(SiteFixture site)
        {
            _baseUrl = site.BaseUrl;
        }

        public SiteResponse Get(string path)
        {
            return Send(path, null);
        }

        /// <summary>
        /// Posts the form of a page got from path; each field is given by the end of its name (the
        /// control's ID, e.g. "$UserName") and its value.
        /// </summary>
        public SiteResponse PostForm(string path, SiteResponse page, params string[] nameEndsAndValues)
        {
            // Each hidden input becomes a name and decoded value; ToDictionary throws if two
            // hidden inputs share a name.
            var fields = Regex.Matches(page.Body, "<input[^>]*type=\"hidden\"[^>]*>").Cast<Match>()
                .ToDictionary(m => Attribute(m.Value, "name"), m => Attribute(m.Value, "value"));
            for (int i = 0; i < nameEndsAndValues.Length; i += 2)
            {
                // A field is given only by the end of its name, so the first name attribute in the
                // page ending with it is used, for example "$textBoxHeader" matching
                // "ctl00$main$textBoxHeader".
                string name = Regex.Match(page.Body, "name=\"([^\"]*" + Regex.Escape(nameEndsAndValues[i]) + ")\"").Groups[1].Value;
                fields[name] = nameEndsAndValues[i + 1];
            }

            // Fields are URL-encoded as name=value pairs joined by '&', as a browser sends a form.
            return Send(path, string.Join("&", fields.Select(f => WebUtility.UrlEncode(f.Key) + "=" + WebUtility.UrlEncode(f.Value))));
        }

        /// <summary>Posts a page's form as a click on the link button whose name ends with the given one.</summary>
        public SiteResponse Click(string path, SiteResponse page, string button, params string[] nameEndsAndValues)
        {
            // Link buttons post back through __doPostBack('name', ...), with the quotes
            // HTML-encoded in the markup; the name found is posted as __EVENTTARGET.
            string target = WebUtility.HtmlDecode(Regex.Match(page.Body, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(button) + ")&#39;").Groups[1].Value);
            return PostForm(path, page, new[] { "__EVENTTARGET", target }.Concat(nameEndsAndValues).ToArray());
        }

        public SiteResponse SignIn(string userName, string password)
        {
            const string login = "/Templates/Pages/Login.aspx";
            // The login button is a submit button, so its name and caption are posted as a browser
            // would.
            return PostForm(login, Get(login), "$UserName", userName, "$Password", password, "$LoginButton", "Log In");
        }

        private SiteResponse Send(string path, string form)
        {
            var request = (HttpWebRequest)WebRequest.Create(_baseUrl + path);
            request.CookieContainer = _cookies;
            // Redirects are not followed, so callers can check 302 and read Location.
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = Encoding.UTF8.GetBytes(form);
                using (var stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                // Error statuses such as 500 come as a WebException that carries a response; its
                // status and body are returned like any other. A failure with no response still
                // throws.
                response = (HttpWebResponse)e.Response;
            }

            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return new SiteResponse { Status = (int)response.StatusCode, Location = response.Headers["Location"], Body = reader.ReadToEnd(), ContentType = response.ContentType };
            }
        }

        private static string Attribute(string tag, string name)
        {
            // Reads a double-quoted attribute and HTML-decodes it; a missing attribute gives an
            // empty string.
            return WebUtility.HtmlDecode(Regex.Match(tag, name + "=\"([^\"]*)\"").Groups[1].Value);
        }
    }
}
