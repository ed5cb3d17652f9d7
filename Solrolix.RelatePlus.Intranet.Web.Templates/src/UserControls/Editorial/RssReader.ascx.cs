using System;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial
{
    /// <summary>
    /// Lists the items of the RSS feed at RssFeedURL (a relative address is read from this site),
    /// at most RssFeedLimit of them; a feed that cannot be loaded shows the error text instead.
    /// </summary>
    public partial class RssReader : RelatePlusUserControlBase<RssGlobalization>
    {
        public string RssFeedURL { get; set; }

        public int RssFeedLimit { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            literalHeading.Text = Translations.RssHeader;
            if (string.IsNullOrEmpty(RssFeedURL))
            {
                return;
            }

            try
            {
                repeaterItems.DataSource = XDocument.Load(new Uri(Request.Url, RssFeedURL).AbsoluteUri).Descendants("item").Take(RssFeedLimit)
                    .Select(item => new { Title = (string)item.Element("title"), Link = (string)item.Element("link") })
                    .ToList();
                repeaterItems.DataBind();
            }
            catch (Exception ex)
            {
                literalError.Text = HttpUtility.HtmlEncode(Translations.RssErrorNotLoadData + " " + ex.Message);
            }
        }
    }
}
