/*
 * Holds one search hit as seven string auto-properties: an identifier, a name, two free
 * attributes, an image, a class and a URL. It has no behaviour, and any property may be null until
 * a caller sets it.
 */
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

using EPiServer.Common;
using EPiServer.Community;
using EPiServer.Community.Search;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Community.MyPage;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using EPiServer.Common.Security;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;

namespace Solrolix.RelatePlus.Intranet.Web.Services.Data
{
    public class SearchResult
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Attribute1 { get; set; }
        public string Attribute2 { get; set; }
        public string Image { get; set; }
        public string Class { get; set; }
        public string Url { get; set; }
    }
}
