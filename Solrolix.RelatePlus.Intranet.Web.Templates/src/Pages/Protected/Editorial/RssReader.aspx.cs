/*
 * Editorial page that, on each load, copies the current CMS page's feed address and item limit
 * into the rssReader control after the base page has loaded. When the page has no feed address,
 * nothing is set.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
    public partial class RssReader : EditorialPageBase<RssReaderPageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            PopulateRssReader();
        }
        
        private void PopulateRssReader()
        {
            /// Check for feed url
            if (!String.IsNullOrEmpty(CurrentPage.RssFeedURL))
            {
                /// Setup RSS control
                rssReader.RssFeedURL = CurrentPage.RssFeedURL;
                // A missing, zero or negative maximum falls back to 1000. For example, RssMaxLimit
                // 5 gives 5, while null or 0 gives 1000.
                rssReader.RssFeedLimit = (CurrentPage.RssMaxLimit.HasValue && CurrentPage.RssMaxLimit > 0) ? CurrentPage.RssMaxLimit.Value : 1000;
            }
        }
    }
}
